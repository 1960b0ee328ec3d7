using System.Drawing;

namespace libRaport.Properties
{
    /// <summary>
    /// Toolbar and status images of the plug-ins; blank 16x16 placeholders with a grey frame.
    /// </summary>
    internal class Resources
    {
        private static Bitmap Blank()
        {
            Bitmap b = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.DrawRectangle(Pens.Gray, 1, 1, 13, 13);
            }
            return b;
        }

        internal static Bitmap exclamation { get { return Blank(); } }
        internal static Bitmap filter { get { return Blank(); } }
        internal static Bitmap server_key { get { return Blank(); } }
        internal static Bitmap database { get { return Blank(); } }
        internal static Bitmap printer { get { return Blank(); } }
        internal static Bitmap folder { get { return Blank(); } }
        internal static Bitmap folder_delete { get { return Blank(); } }
        internal static Bitmap configure_toolbars { get { return Blank(); } }
        internal static Bitmap agt_update_misc { get { return Blank(); } }
        internal static Bitmap cnruninstall { get { return Blank(); } }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace libCore.Forms
{
    /// <summary>
    /// Menu item carrying an extra object for its click handler.
    /// </summary>
    public class ToolStripItemEx : ToolStripMenuItem
    {
        private object extendData;
        public object ExtendData
        {
            get { return extendData; }
            set { extendData = value; }
        }

        public ToolStripItemEx(string text, Image image, EventHandler onClick)
            : base(text, image, onClick)
        {
        }
    }
}

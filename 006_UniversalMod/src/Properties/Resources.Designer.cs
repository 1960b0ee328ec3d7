namespace UniversalMod.Properties
{
    /// <summary>
    /// Typed access to Properties/Resources.resx: the licence status icons.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("UniversalMod.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Icon ok
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("ok"); }
        }

        internal static global::System.Drawing.Icon attention
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("attention"); }
        }

        internal static global::System.Drawing.Icon error
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("error"); }
        }
    }
}

namespace AndroidSkinTool.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("AndroidSkinTool.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap AlignBottom
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AlignBottom"); }
        }

        internal static global::System.Drawing.Bitmap AlignHAxis
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AlignHAxis"); }
        }

        internal static global::System.Drawing.Bitmap AlignLeft
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AlignLeft"); }
        }

        internal static global::System.Drawing.Bitmap AlignRight
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AlignRight"); }
        }

        internal static global::System.Drawing.Bitmap AlignUp
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AlignUp"); }
        }

        internal static global::System.Drawing.Bitmap AlignVAxis
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AlignVAxis"); }
        }
    }
}

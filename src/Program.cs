namespace AndroidSkinTool
{
    using System;
    using System.Windows.Forms;
    using AndroidSkinTool.Forms;

    internal static class Program
    {
        /// <summary>
        /// The working directory is the tool folder: FileUtil.init takes it as the root of the
        /// skins, the templates and the official elements.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}

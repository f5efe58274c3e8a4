namespace WeldaNor.UI.Properties
{
    /// <summary>
    /// The program's images: the tray and window icon and the upload animation (blank
    /// placeholders).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("WeldaNor.UI.Properties.Resources", typeof(Resources).Assembly);

        internal static global::System.Drawing.Icon refresh => (global::System.Drawing.Icon)ResourceManager.GetObject("refresh");

        internal static global::System.Drawing.Bitmap loading => (global::System.Drawing.Bitmap)ResourceManager.GetObject("loading");
    }
}

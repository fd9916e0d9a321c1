namespace Daldevel.Drawing
{
    using Daldevel.RemoteDesktopManager.Services;

    /// <summary>
    /// The small images of the session types. The program carries no icons: all are one blank
    /// image.
    /// </summary>
    public static class ImageResources
    {
        private static readonly Gdk.Pixbuf Blank = ImageService.GetSmallImage(null).ToPixbuf();

        public static Gdk.Pixbuf SessionRDPSmall => Blank;

        public static Gdk.Pixbuf SessionWaykSmall => Blank;

        public static Gdk.Pixbuf SessionSshShellSmall => Blank;

        public static Gdk.Pixbuf SessionWebBrowserSmall => Blank;

        public static Gdk.Pixbuf SessionAppleRemoteDesktopSmall => Blank;

        public static Gdk.Pixbuf SessionVNCSmall => Blank;

        public static Gdk.Pixbuf ToPixbuf(this byte[] image)
        {
            return new Gdk.Pixbuf(image);
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Services
{
    using System.IO;
    using Daldevel.RemoteDesktopManager.Business;

    public static class ImageService
    {
        /// <summary>
        /// The small image of an entry, as PNG data. The program carries no icons: every entry
        /// shares one blank image.
        /// </summary>
        public static byte[] GetSmallImage(Connection entry)
        {
            using (var stream = typeof(ImageService).Assembly.GetManifestResourceStream("Blank.png"))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}

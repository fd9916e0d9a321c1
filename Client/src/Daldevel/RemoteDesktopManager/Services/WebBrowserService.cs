namespace Daldevel.RemoteDesktopManager.Services
{
    using System.Diagnostics;

    public static class WebBrowserService
    {
        /// <summary>
        /// Hands the address to the desktop's browser.
        /// </summary>
        public static void OpenBrowser(string url)
        {
            Process.Start("xdg-open", new[] { url });
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Services
{
    using Daldevel.RemoteDesktopManager.Business;

    public static class ConnectionDefinitionService
    {
        /// <summary>
        /// True for the entries that open a remote session (RDP, Wayk, SSH, ARD, VNC); a web
        /// browser entry counts only when includeWebBrowser is set.
        /// </summary>
        public static bool IsSessionType(Connection entry, bool includeWebBrowser)
        {
            return entry.ConnectionType != ConnectionType.Credential && (includeWebBrowser || entry.ConnectionType != ConnectionType.WebBrowser);
        }
    }
}

/*
 * Gives display names for the six session kinds of ConnectionType; Credential has none. Being
 * const, each text is compiled into the code that uses it.
 */
namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Display names of the business types.
    /// </summary>
    public static class BusinessResources
    {
        public const string ConnectionType_RDPConfigured = "Remote Desktop (RDP)";
        public const string ConnectionType_Wayk = "Wayk";
        public const string ConnectionType_SSHShell = "SSH Shell";
        public const string ConnectionType_WebBrowser = "Web Browser (http/https)";
        public const string ConnectionType_AppleRemoteDesktop = "Apple Remote Desktop";
        public const string ConnectionType_VNC = "VNC";
    }
}

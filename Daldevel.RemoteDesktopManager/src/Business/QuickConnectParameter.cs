namespace Daldevel.RemoteDesktopManager.Business
{
    using System.Security;

    /// <summary>
    /// What the quick connect window hands on: the host, the account, and the protocol tag or the
    /// ID of the template to open it with.
    /// </summary>
    public class QuickConnectParameter
    {
        public string HostName { get; set; }

        public string UserName { get; set; }

        public SecureString Password { get; set; }

        public string QuickConnectType { get; set; }

        public OpenConnectionMode ConnectionMode { get; set; }
    }
}

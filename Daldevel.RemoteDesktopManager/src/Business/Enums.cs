/*
 * Members without explicit numbers count from zero in declaration order, so
 * OTPCredentialSourceMode runs Session 0 to ConnectionPrivateVaultLockedAccess 3. EnumHelper uses
 * the member names as combo labels, and ConnectionType keys the quick connect and port tables.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ConnectionType
    {
        Credential,
        RDPConfigured,
        Wayk,
        SSHShell,
        WebBrowser,
        AppleRemoteDesktop,
        VNC
    }

    public enum CredentialResolverConnectionType
    {
        Default,
        OTP
    }

    public enum OTPCodeSize
    {
        Six,
        Seven,
        Eight
    }

    public enum OTPHashAlgorithm
    {
        SHA1,
        SHA256,
        SHA512
    }

    public enum OTPCredentialSourceMode
    {
        Session = 0,
        Connection,
        ConnectionPrivateVault,
        ConnectionPrivateVaultLockedAccess
    }

    public enum OpenConnectionMode
    {
        Default,
        Embedded
    }
}

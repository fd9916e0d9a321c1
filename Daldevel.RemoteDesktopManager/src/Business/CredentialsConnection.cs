namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The credentials of an entry: a user name and password, or the settings of a one-time
    /// password, and the account on the password server.
    /// </summary>
    public record CredentialsConnection
    {
        public CredentialResolverConnectionType CredentialType { get; set; }

        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public string OTPKey { get; set; } = string.Empty;

        public OTPCodeSize OTPCodeSize { get; set; }

        public OTPHashAlgorithm OTPHashAlgorithm { get; set; }

        public int OTPTimeStep { get; set; } = 30;

        public bool UseMyAccountSettings { get; set; }

        public bool UseMyAccountSettingsForHost { get; set; }

        public string PleasantPasswordServerWebUrl { get; set; } = string.Empty;

        public decimal PleasantPasswordServerPort { get; set; } = 10001;

        public string PleasantPasswordServerUserName { get; set; } = string.Empty;

        public string PleasantPasswordServerPassword { get; set; } = string.Empty;
    }
}

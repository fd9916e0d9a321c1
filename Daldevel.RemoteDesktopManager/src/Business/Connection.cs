namespace Daldevel.RemoteDesktopManager.Business
{
    using System;

    /// <summary>
    /// An entry of the data source: a session, a credential or a template. The entries of the
    /// private vault have IsPrivate set.
    /// </summary>
    public record Connection
    {
        public Guid ID { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public ConnectionType ConnectionType { get; set; }

        public string Host { get; set; }

        public CredentialsConnection Credentials { get; set; } = new CredentialsConnection();

        public bool IsPrivate { get; set; }
    }
}

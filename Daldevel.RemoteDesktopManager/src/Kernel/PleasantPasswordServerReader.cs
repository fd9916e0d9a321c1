namespace Daldevel.RemoteDesktopManager.Kernel
{
    using System;
    using Daldevel.RemoteDesktopManager.Business;

    /// <summary>
    /// Client of the password server that a credential names by its web URL and port.
    /// </summary>
    public class PleasantPasswordServerReader : IDisposable
    {
        public PleasantPasswordServerReader(CredentialsConnection connection)
        {
            try
            {
                this.Uri = new UriBuilder(connection.PleasantPasswordServerWebUrl) { Port = (int) connection.PleasantPasswordServerPort }.Uri;
            }
            catch (UriFormatException)
            {
                // An address that cannot be read leaves Uri null.
            }
        }

        /// <summary>
        /// The server's web address with the port of the credential.
        /// </summary>
        public Uri Uri { get; }

        public void Dispose()
        {
            // No connection is opened before a request is made, so nothing is held.
        }
    }
}

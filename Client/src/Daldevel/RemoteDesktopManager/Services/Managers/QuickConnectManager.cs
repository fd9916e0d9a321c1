namespace Daldevel.RemoteDesktopManager.Services.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Managers;
    using Stubs;

    public static class QuickConnectManager
    {
        /// <summary>
        /// The protocol of each built-in tag of the quick connect window.
        /// </summary>
        private static readonly Dictionary<string, ConnectionType> ConnectionTypes = new Dictionary<string, ConnectionType>
        {
            ["RDP"] = ConnectionType.RDPConfigured,
            ["Wayk"] = ConnectionType.Wayk,
            ["SSH"] = ConnectionType.SSHShell,
            ["WEB"] = ConnectionType.WebBrowser,
            ["ARD"] = ConnectionType.AppleRemoteDesktop,
            ["VNC"] = ConnectionType.VNC
        };

        /// <summary>
        /// The sessions opened, reached or not.
        /// </summary>
        public static List<IEmbeddedConnectionConnected> OpenConnections { get; } = new List<IEmbeddedConnectionConnected>();

        /// <summary>
        /// Opens the host with the protocol that the tag names, or with a copy of the template whose
        /// ID is the tag, and records the session. Returns whether the session was reached; false
        /// also when the tag names nothing.
        /// </summary>
        public static bool QuickConnect(QuickConnectParameter parameter)
        {
            var entry = ConnectionTypes.TryGetValue(parameter.QuickConnectType ?? string.Empty, out var connectionType)
                ? new Connection { Name = parameter.HostName, ConnectionType = connectionType }
                : TemplateService.Templates.FirstOrDefault(template => template.ID.ToString() == parameter.QuickConnectType);
            if (entry == null)
            {
                return false;
            }

            var connection = entry with
            {
                ID = Guid.NewGuid(),
                Host = parameter.HostName,
                Credentials = entry.Credentials with { UserName = parameter.UserName, Password = new NetworkCredential(string.Empty, parameter.Password).Password }
            };

            var history = OptionManager.Options.QuickConnect;
            history.Remove(parameter.HostName);
            history.Insert(0, parameter.HostName);
            OptionManager.SaveOptions(false);

            var reached = ProtocolClient.Open(connection);
            OpenConnections.Add(new EmbeddedConnectionConnected(connection, reached, DateTime.Now, $"{connection.Name} - {connection.ConnectionType}", parameter.ConnectionMode));
            return reached;
        }
    }
}

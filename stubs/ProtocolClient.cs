// Stand-in for the outside protocol clients (RDP, Wayk, SSH, a web view, ARD, VNC), which this
// program does not rebuild. It opens a TCP connection to the entry's host on the protocol's usual
// port, or on the port that a host:port names, and says what it reached.
namespace Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using Daldevel.RemoteDesktopManager.Business;

    public static class ProtocolClient
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(5);

        private static readonly Dictionary<ConnectionType, int> Ports = new Dictionary<ConnectionType, int>
        {
            [ConnectionType.RDPConfigured] = 3389,
            [ConnectionType.Wayk] = 4489,
            [ConnectionType.SSHShell] = 22,
            [ConnectionType.WebBrowser] = 80,
            [ConnectionType.AppleRemoteDesktop] = 5900,
            [ConnectionType.VNC] = 5900
        };

        /// <summary>
        /// Returns whether the host answered.
        /// </summary>
        public static bool Open(Connection connection)
        {
            var host = connection.Host;
            var port = Ports.GetValueOrDefault(connection.ConnectionType);
            var colon = host.LastIndexOf(':');
            if (colon > 0 && int.TryParse(host.Substring(colon + 1), out var givenPort))
            {
                host = host.Substring(0, colon);
                port = givenPort;
            }

            using (var client = new TcpClient())
            {
                string result;
                try
                {
                    result = client.ConnectAsync(host, port).Wait(Timeout) ? "reached" : "no answer";
                }
                catch (AggregateException e)
                {
                    result = e.InnerException.Message;
                }

                Console.WriteLine($"{connection.ConnectionType} {host}:{port}: {result}");
                return client.Connected;
            }
        }
    }
}

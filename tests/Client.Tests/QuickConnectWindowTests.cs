/*
 * Checks quick connect both from the window and from QuickConnectManager directly. A local
 * TcpListener serves as the target, so a connect attempt can be seen without a real server.
 * Connecting appends a session to the static OpenConnections list and puts the host first in the
 * history saved to Options.xml. A template ID given as the type opens a copy of that template.
 * Tests read the newest session with Last(), because the list keeps sessions from earlier tests.
 */
namespace Client.Tests
{
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using Client.Views.Controls;
    using Client.Windows;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Services;
    using Daldevel.RemoteDesktopManager.Services.Managers;
    using Daldevel.Utils;
    using Gtk;
    using Xunit;

    public class QuickConnectWindowTests
    {
        [Fact]
        public void ConnectsToTheHostWithTheChosenProtocolAndKeepsItInTheHistory()
        {
            // Port 0 lets the system pick a free loopback port, which is read back from
            // LocalEndpoint to build the host:port string.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var host = $"127.0.0.1:{((IPEndPoint) listener.LocalEndpoint).Port}";
            var window = new QuickConnectWindow();
            var response = ResponseType.None;
            window.Response += (sender, args) => response = args.ResponseId;

            // Menu items are told apart by their Tag, and clicking the RDP item sets the protocol
            // used on OK.
            Gui.Field<Box>(window, "boxMenuItems").Children.OfType<QuickConnectMenuItem>().Single(item => item.Tag == "RDP").Click();
            Gui.Field<Entry>(window, "txtHost").Text = host;
            Gui.Field<Entry>(window, "txtUsername").Text = "admin";
            Gui.Field<Button>(window, "butOk").Click();

            // A successful connect answers ResponseType.Yes, and Pending shows the session really
            // opened a TCP connection to the listener.
            Assert.Equal(ResponseType.Yes, response);
            Assert.True(listener.Pending());
            var session = QuickConnectManager.OpenConnections.Last();
            Assert.True(session.IsConnected);
            Assert.Equal(OpenConnectionMode.Embedded, session.OpenConnectionMode);
            // RDP from quick connect becomes an RDPConfigured connection opened embedded, carrying
            // the typed host and username.
            Assert.Equal((ConnectionType.RDPConfigured, host, "admin"), (session.Connection.ConnectionType, session.Connection.Host, session.Connection.Credentials.UserName));
            // The newest host sits at index 0 of the history, which is saved to Options.xml along
            // with the chosen type.
            Assert.Equal(host, OptionManager.Options.QuickConnect[0]);
            var saved = File.ReadAllText(Path.Combine(System.Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "RemoteDesktopManager", "Options.xml"));
            Assert.Contains(host, saved);
            Assert.Contains("<QuickConnectType>RDP</QuickConnectType>", saved);
            window.Destroy();
            listener.Stop();
        }

        [Fact]
        public void ClearHistoryEmptiesTheDropdownAndTheSavedHistory()
        {
            OptionManager.Options.QuickConnect.Add("old.example.lan");
            var window = new QuickConnectWindow();
            var model = (ListStore) Gui.Field<ComboBox>(window, "cbHosts").Model;

            // The Clear History button is found by its label inside the content area's single box
            // and button box.
            window.ContentArea.Children.OfType<Box>().Single().Children.OfType<ButtonBox>().Single().Children.OfType<Button>().Single(button => button.Label == "Clear History").Click();

            Assert.Empty(OptionManager.Options.QuickConnect);
            // After clearing, the dropdown still holds one row, and that row holds an empty
            // string.
            Assert.Equal(1, model.IterNChildren());
            model.GetIterFirst(out var iter);
            Assert.Equal(string.Empty, model.GetValue(iter, 0));
            window.Destroy();
        }

        [Fact]
        public void ATemplateTagOpensACopyOfTheTemplate()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var template = new Connection { Name = "SSH as admin", ConnectionType = ConnectionType.SSHShell, Credentials = new CredentialsConnection { UserName = "admin" } };
            DataSourceService.DataSource.Templates.Add(template);

            // The template's ID passed as QuickConnectType selects the template, and the call
            // returns true once connected.
            Assert.True(QuickConnectManager.QuickConnect(new QuickConnectParameter { HostName = $"127.0.0.1:{((IPEndPoint) listener.LocalEndpoint).Port}", UserName = "root", Password = StringUtils.ToSecureString("pw"), QuickConnectType = template.ID.ToString() }));

            var opened = QuickConnectManager.OpenConnections.Last().Connection;
            Assert.Equal((ConnectionType.SSHShell, "SSH as admin", "root", "pw"), (opened.ConnectionType, opened.Name, opened.Credentials.UserName, opened.Credentials.Password));
            // The opened connection is a copy with a new ID that takes the given user and
            // password, while the template keeps admin.
            Assert.NotEqual(template.ID, opened.ID);
            Assert.Equal("admin", template.Credentials.UserName);
            listener.Stop();
        }

        [Fact]
        public void AnUnreachableHostOrAnUnknownTypeIsNotConnected()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var host = $"127.0.0.1:{((IPEndPoint) listener.LocalEndpoint).Port}";
            // Stopping the listener leaves a port that refuses connections, which makes the host
            // unreachable.
            listener.Stop();
            var parameter = new QuickConnectParameter { HostName = host, UserName = string.Empty, Password = StringUtils.ToSecureString(string.Empty), QuickConnectType = "VNC" };

            Assert.False(QuickConnectManager.QuickConnect(parameter));
            Assert.False(QuickConnectManager.QuickConnect(parameter));
            // Each failed try returns false, and the newest session in the list is not connected.
            Assert.False(QuickConnectManager.OpenConnections.Last().IsConnected);
            Assert.Equal(host, OptionManager.Options.QuickConnect[0]);
            // Despite two tries, the host is recorded only once in the history, at index 0.
            Assert.Single(OptionManager.Options.QuickConnect, host);

            var sessions = QuickConnectManager.OpenConnections.Count;
            parameter.QuickConnectType = "Telnet";
            // With Telnet as the type the call fails without adding any session, unlike the
            // unreachable VNC case above.
            Assert.False(QuickConnectManager.QuickConnect(parameter));
            Assert.Equal(sessions, QuickConnectManager.OpenConnections.Count);
        }
    }
}

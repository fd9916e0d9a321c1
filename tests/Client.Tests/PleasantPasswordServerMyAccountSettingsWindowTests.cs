/*
 * Checks the account settings window for a password server against the static user settings, and
 * checks the reader that builds the server address. Built with null, the window edits and saves
 * the user settings. Built on an entry that uses the user's settings, it shows the entry's own
 * address and port locked, while username and password go to the user settings. Saving writes
 * DataSource.xml under the folder named by XDG_CONFIG_HOME.
 */
namespace Client.Tests
{
    using System;
    using System.IO;
    using Client.Windows;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Kernel;
    using Daldevel.RemoteDesktopManager.Services;
    using Gtk;
    using Xunit;

    public class PleasantPasswordServerMyAccountSettingsWindowTests
    {
        [Fact]
        public void OkSavesTheTypedValuesAsTheUsersSettings()
        {
            var window = new PleasantPasswordServerMyAccountSettingsWindow(null);
            var txtServiceUrl = Gui.Field<Entry>(window, "txtServiceUrl");
            var spinPort = Gui.Field<SpinButton>(window, "spinPort");
            var txtUsername = Gui.Field<Entry>(window, "txtUsername");
            var txtPassword = Gui.Field<Entry>(window, "txtPassword");
            var butOk = Gui.Field<Button>(window, "butOk");

            // Clear empties the URL and resets the port to 10001.
            Gui.Field<Button>(window, "butClear").Click();
            Assert.Equal((string.Empty, 10001), (txtServiceUrl.Text, spinPort.ValueAsInt));
            txtUsername.Text = "alice";
            // A username alone does not enable OK, because the service URL is the field that gates
            // it.
            Assert.False(butOk.Sensitive);
            txtServiceUrl.Text = "https://vault.example.org";
            Assert.True(butOk.Sensitive);
            spinPort.Value = 10443;
            txtPassword.Text = "pw";
            butOk.Click();

            var settings = DataSourceService.UserSettings;
            // The saved port is a decimal, hence 10443m in the expected tuple.
            Assert.Equal(("https://vault.example.org", 10443m, "alice", "pw"), (settings.PleasantPasswordServerWebUrl, settings.PleasantPasswordServerPort, settings.PleasantPasswordServerUserName, settings.PleasantPasswordServerPassword));
            var saved = File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "RemoteDesktopManager", "DataSource.xml"));
            Assert.Contains("<PleasantPasswordServerUserName>alice</PleasantPasswordServerUserName>", saved);
            window.Destroy();
        }

        [Fact]
        public void AnEntryKeepsThePartThatIsNotTakenFromTheUsersSettings()
        {
            var settings = DataSourceService.UserSettings;
            // A different user URL is seeded so the test can tell which address the window shows
            // and confirm that OK leaves this one in place.
            settings.PleasantPasswordServerWebUrl = "https://mine.example.org";
            var entry = new CredentialsConnection { UseMyAccountSettings = true, PleasantPasswordServerWebUrl = "https://own.example.org", PleasantPasswordServerPort = 8443 };
            var window = new PleasantPasswordServerMyAccountSettingsWindow(entry);
            var txtServiceUrl = Gui.Field<Entry>(window, "txtServiceUrl");
            var txtUsername = Gui.Field<Entry>(window, "txtUsername");

            // Address, port and Clear come from the entry and are locked, while the account fields
            // stay editable.
            Assert.Equal(("https://own.example.org", 8443), (txtServiceUrl.Text, Gui.Field<SpinButton>(window, "spinPort").ValueAsInt));
            Assert.False(txtServiceUrl.Sensitive);
            Assert.True(txtUsername.Sensitive);
            Assert.False(Gui.Field<Button>(window, "butClear").Sensitive);

            txtUsername.Text = "bob";
            Gui.Field<Entry>(window, "txtPassword").Text = "pw2";
            Gui.Field<Button>(window, "butOk").Click();

            // OK writes the username to the user settings but not the locked URL, and the entry
            // keeps its own URL.
            Assert.Equal(("https://mine.example.org", "bob"), (settings.PleasantPasswordServerWebUrl, settings.PleasantPasswordServerUserName));
            Assert.Equal("https://own.example.org", entry.PleasantPasswordServerWebUrl);
            window.Destroy();
        }

        [Fact]
        public void TheReaderSetsThePortOnTheServersAddress()
        {
            // The reader merges the entry's port into the URL. A path is kept, a URL without a
            // scheme gets http and a trailing slash, and a scheme with no host gives a null Uri.
            Uri ReadUri(string url) => new PleasantPasswordServerReader(new CredentialsConnection { PleasantPasswordServerWebUrl = url, PleasantPasswordServerPort = 10443 }).Uri;

            Assert.Equal("https://pass.example.lan:10443/app", ReadUri("https://pass.example.lan/app").ToString());
            Assert.Equal("http://pass.example.lan:10443/", ReadUri("pass.example.lan").ToString());
            Assert.Null(ReadUri("http://"));
        }
    }
}

/*
 * Checks the OTP settings window in its two forms. Built on a credential entry, its widgets write
 * straight into that entry's credentials. Built with a flag, it picks a stored OTP credential by
 * source mode and reports that credential's ID. The helper adds entries to the static data source,
 * so entries from earlier tests stay listed and the tests never count rows.
 */
namespace Client.Tests
{
    using System.Collections.Generic;
    using Client.Windows;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Services;
    using Gtk;
    using Xunit;

    public class OTPSettingsWindowTests
    {
        private static Connection AddOTPCredential(string name, bool isPrivate = false)
        {
            // Each helper entry is an OTP credential with a fixed key, and isPrivate decides which
            // source-mode list it appears in.
            var entry = new Connection { Name = name, ConnectionType = ConnectionType.Credential, IsPrivate = isPrivate, Credentials = new CredentialsConnection { CredentialType = CredentialResolverConnectionType.OTP, OTPKey = "KEY" } };
            // The data source is static and shared, so this entry stays for every later test in
            // the process.
            DataSourceService.DataSource.Connections.Add(entry);
            return entry;
        }

        [Fact]
        public void TypedValuesAreWrittenIntoTheEntrysCredentials()
        {
            var entry = AddOTPCredential("Team OTP");
            // The property setters seed the widgets before the test edits them. No OK click
            // follows, so the asserts below show that each widget change reaches the credentials
            // at once.
            var window = new OTPSettingsWindow(entry) { OTPKey = entry.Credentials.OTPKey, OTPCodeSize = OTPCodeSize.Six, OTPHashAlgorithm = OTPHashAlgorithm.SHA1, OTPTimeStep = 30 };

            // Visibility false means the key entry shows masked characters.
            Assert.False(Gui.Field<Entry>(window, "txtKey").Visibility);
            Gui.Field<Entry>(window, "txtKey").Text = "JBSWY3DP";
            // Combo indexes map to enum values: index 2 here gives OTPCodeSize.Eight, and index 1
            // of the hash combo gives SHA256, as the final assert checks.
            Gui.Field<ComboBox>(window, "cbCodeSize").Active = 2;
            Gui.Field<ComboBox>(window, "cbHashAlgorithm").Active = 1;
            Gui.Field<SpinButton>(window, "sbTimeStep").Value = 60;

            // A window built on an entry edits that entry directly, so it reports no picked
            // credential ID.
            Assert.Equal(string.Empty, window.OTPCredentialId);
            var credentials = entry.Credentials;
            Assert.Equal(("JBSWY3DP", OTPCodeSize.Eight, OTPHashAlgorithm.SHA256, 60), (credentials.OTPKey, credentials.OTPCodeSize, credentials.OTPHashAlgorithm, credentials.OTPTimeStep));
            window.Destroy();
        }

        [Fact]
        public void ReportsTheCredentialPickedFromTheListOfTheMode()
        {
            AddOTPCredential("Shared 1");
            var shared = AddOTPCredential("Shared 2");
            var privateEntry = AddOTPCredential("Private", true);
            DataSourceService.DataSource.Connections.Add(new Connection { Name = "Plain", ConnectionType = ConnectionType.Credential });

            // The bool constructor opens the picker form. Mode 1 lists shared OTP credentials and
            // hides the DefaultView grid.
            var window = new OTPSettingsWindow(true);
            Gui.Field<ComboBox>(window, "cbSourceMode").Active = 1;
            var credentials = Gui.Field<ComboBox>(window, "cbCredential");
            Assert.False(Gui.Field<Grid>(window, "DefaultView").Visible);
            var names = new List<string>();
            // Column 1 of the list model holds the Connection itself. Returning false keeps
            // Foreach walking every row, and selecting Shared 2 on the way makes it the active
            // pick.
            credentials.Model.Foreach((model, path, iter) =>
            {
                var entry = (Connection) model.GetValue(iter, 1);
                names.Add(entry.Name);
                if (entry == shared)
                {
                    credentials.SetActiveIter(iter);
                }

                return false;
            });
            Assert.Contains("Shared 1", names);
            // The private entry and the Plain credential, which has no OTP credentials, are both
            // left out of the shared list.
            Assert.DoesNotContain("Private", names);
            Assert.DoesNotContain("Plain", names);
            Assert.Equal(shared.ID.ToString(), window.OTPCredentialId);
            window.Destroy();

            window = new OTPSettingsWindow(true);
            Gui.Field<ComboBox>(window, "cbSourceMode").Active = 2;
            // Mode 2 reports the private entry's ID even though no row was picked by the test.
            Assert.Equal(privateEntry.ID.ToString(), window.OTPCredentialId);
            window.Destroy();

            window = new OTPSettingsWindow(true);
            Assert.Equal(string.Empty, window.OTPCredentialId);
            // Setting an ID works the other way round: the window switches to the private mode (2)
            // to show the entry. Switching back to mode 0 then clears the reported ID.
            window.OTPCredentialId = privateEntry.ID.ToString();
            Assert.Equal(2, Gui.Field<ComboBox>(window, "cbSourceMode").Active);
            Assert.Equal(privateEntry.ID.ToString(), window.OTPCredentialId);
            Gui.Field<ComboBox>(window, "cbSourceMode").Active = 0;
            Assert.Equal(string.Empty, window.OTPCredentialId);
            window.Destroy();
        }
    }
}

/*
 * Picks one of four dialogs from the first command-line argument, after initializing GTK so
 * widgets can be built. Each dialog goes through Run, which blocks until the user answers, calls a
 * callback on OK that prints the results to standard output, then destroys the dialog and returns
 * the exit code. The exit code is 2 for an unknown or incomplete command, 1 for a cancelled dialog
 * or an unknown ID, and 0 for success.
 */
namespace Client
{
    using System;
    using Client.Windows;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Services.Managers;
    using Gtk;

    /// <summary>
    /// The start: runs the window that the command names, with the data that its caller in the
    /// program gives it, and does with the answer what that caller does.
    /// </summary>
    public static class Program
    {
        private const string Usage = "Usage: Client quick-connect | otp ENTRY_ID | otp --select | pleasant-settings [ENTRY_ID] | passphrase";

        public static int Main(string[] args)
        {
            Application.Init();
            // With no arguments the switch sees null and prints the usage text. A bare "otp" also
            // falls through to it, because its guard fails.
            switch (args.Length > 0 ? args[0] : null)
            {
                case "quick-connect":
                    return QuickConnect();
                case "otp" when args.Length > 1:
                    return OTPSettings(args[1]);
                case "pleasant-settings":
                    return PleasantSettings(args.Length > 1 ? args[1] : null);
                case "passphrase":
                    var passphraseWindow = new PassPortalOrganizationPassphraseWindow();
                    return Run(passphraseWindow, () => Console.WriteLine(passphraseWindow.Passphrase));
                default:
                    Console.WriteLine(Usage);
                    return 2;
            }
        }

        private static int QuickConnect()
        {
            // The window connects by itself on OK.
            var result = Run(new QuickConnectWindow(), null);
            // Sessions are listed after the dialog closes, on OK or not, one per line with title,
            // open mode and start time separated by tabs.
            foreach (var session in QuickConnectManager.OpenConnections)
            {
                Console.WriteLine($"{session.Title}\t{session.OpenConnectionMode}\t{session.StartTime}");
            }

            return result;
        }

        private static int OTPSettings(string id)
        {
            // The literal "--select" means no entry. Any other text is looked up as an ID, and a
            // failed lookup returns 1 after FindEntry has reported it.
            var entry = id == "--select" ? null : FindEntry(id);
            if (entry == null && id != "--select")
            {
                return 1;
            }

            var window = entry == null ? new OTPSettingsWindow(true) : new OTPSettingsWindow(entry);
            // Without an entry, a new CredentialsConnection supplies the starting values, such as
            // an empty key and a time step of 30.
            var credentials = entry?.Credentials ?? new CredentialsConnection();
            window.OTPKey = credentials.OTPKey;
            window.OTPCodeSize = credentials.OTPCodeSize;
            window.OTPHashAlgorithm = credentials.OTPHashAlgorithm;
            window.OTPTimeStep = credentials.OTPTimeStep;
            return Run(window, () =>
            {
                // Read first: with an entry, this writes the typed values into it.
                Console.WriteLine($"OTPCredentialId: {window.OTPCredentialId}");
                Console.WriteLine($"OTPKey: {window.OTPKey}");
                Console.WriteLine($"OTPCodeSize: {window.OTPCodeSize}");
                Console.WriteLine($"OTPHashAlgorithm: {window.OTPHashAlgorithm}");
                Console.WriteLine($"OTPTimeStep: {window.OTPTimeStep}");
                if (entry != null)
                {
                    // Only an entry of the data source has anything to save. With --select the
                    // values are only printed.
                    DataSourceService.Save();
                }
            });
        }

        private static int PleasantSettings(string id)
        {
            // Without an ID the window gets null credentials. An ID that matches nothing gives
            // exit code 1.
            var entry = id == null ? null : FindEntry(id);
            if (entry == null && id != null)
            {
                return 1;
            }

            // The window saves on OK by itself.
            return Run(new PleasantPasswordServerMyAccountSettingsWindow(entry?.Credentials), null);
        }

        private static Connection FindEntry(string id)
        {
            var entry = ConnectionManager.FindConnection(id);
            if (entry == null)
            {
                Console.Error.WriteLine($"No entry with ID {id} in the data source.");
            }

            return entry;
        }

        /// <summary>
        /// Runs the dialog, calls onOk on OK and returns the exit code: 0 on OK or Yes, else 1.
        /// </summary>
        private static int Run(Dialog dialog, System.Action onOk)
        {
            var response = (ResponseType) dialog.Run();
            if (response == ResponseType.Ok)
            {
                onOk?.Invoke();
            }

            // Destroying only after onOk lets the callback still read the window's fields.
            dialog.Destroy();
            // Yes also counts as success. Cancel, closing the window or any other response gives
            // 1.
            return response == ResponseType.Ok || response == ResponseType.Yes ? 0 : 1;
        }
    }
}

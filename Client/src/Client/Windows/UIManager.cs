namespace Client.Windows
{
    using System;
    using System.Linq;
    using System.Security.Cryptography;
    using Daldevel.RemoteDesktopManager.Services;
    using Daldevel.Utils;
    using Gtk;

    /// <summary>
    /// The small dialogs that the windows open. It lives in the windows' own namespace, where the
    /// name wins over Gtk.UIManager, which the windows' using of Gtk brings in too.
    /// </summary>
    public static class UIManager
    {
        private const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        private const string Symbols = "!#$%&*+-=?@_";

        /// <summary>
        /// Shows a newly generated random password, with symbols when useSymbols is set. OK
        /// returns it, Cancel an empty string.
        /// </summary>
        public static string ShowPasswordGenerator(bool useSymbols, Window parent)
        {
            var password = RandomNumberGenerator.GetString(useSymbols ? Letters + Symbols : Letters, 20);
            return RunDialog("Password Generator", parent, new Label(password) { Selectable = true }, () => password) ?? string.Empty;
        }

        /// <summary>
        /// Lets the user pick one of the hosts that the entries of the data source name. Cancel
        /// returns null.
        /// </summary>
        public static string SelectHost(Window parent)
        {
            var hosts = new ComboBoxText();
            DataSourceService.DataSource.Connections.Select(connection => connection.Host).Where(host => !string.IsNullOrEmpty(host)).Distinct().ForEach(hosts.AppendText);
            hosts.Active = 0;
            return RunDialog("Select Host", parent, hosts, () => hosts.ActiveText);
        }

        /// <summary>
        /// Runs a dialog showing content, and returns what answer reads from it on OK, or null.
        /// </summary>
        private static string RunDialog(string title, Window parent, Widget content, Func<string> answer)
        {
            var dialog = new Dialog(title, parent, DialogFlags.Modal, "_Cancel", ResponseType.Cancel, "_OK", ResponseType.Ok);
            dialog.ContentArea.PackStart(content, true, true, 6);
            dialog.ShowAll();
            var result = dialog.Run() == (int) ResponseType.Ok ? answer() : null;
            dialog.Destroy();
            return result;
        }
    }
}

/*
 * Dialog for the account used against a Pleasant Password Server: service URL, port, username and
 * password. With no connection, every field edits the global user settings. With a connection, the
 * host group and the account group are each editable and loaded from user settings only where the
 * matching UseMyAccountSettings flag is set. Otherwise the group shows the connection's own
 * values, made insensitive. OnOk writes back only the editable groups and saves once, and
 * OnValueChange decides when OK is enabled.
 */
namespace Client.Windows
{
    using Client.Helpers;
    using Client.Views.Controls;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Kernel;
    using Daldevel.Utils;
    using Gtk;
    using System;

    public class PleasantPasswordServerMyAccountSettingsWindow : BaseModalDialog
    {
        #region Fields

        [Builder.Object]
        private readonly Entry txtServiceUrl;

        [Builder.Object]
        private readonly SpinButton spinPort;

        [Builder.Object]
        private readonly Entry txtUsername;

        [Builder.Object]
        private readonly Entry txtPassword;

        [Builder.Object]
        private readonly Button butClear;

        [Builder.Object]
        private readonly Button butOk;

        [Builder.Object]
        private readonly SizeGroup sgHost;

        [Builder.Object]
        private readonly SizeGroup sgAccount;

        /// <summary>
        /// Null means the dialog edits user settings directly, and every null check below then
        /// takes the user-settings branch.
        /// </summary>
        private readonly CredentialsConnection connection;

        #endregion Fields

        #region Constructor

        public PleasantPasswordServerMyAccountSettingsWindow(CredentialsConnection connection) : this(connection, BuilderHelper.CreateBuilder("Windows.PleasantPasswordServerMyAccountSettingsWindow"))
        {
        }

        private PleasantPasswordServerMyAccountSettingsWindow(CredentialsConnection connection, Builder builder) : base(builder.GetObject("MainWidget").Handle)
        {
            builder.Autoconnect(this);
            BuilderHelper.Translate(this);

            this.connection = connection;
            new PasswordVisibiltyButton(builder.GetRawObject("butPasswordVisibility"), this.txtPassword);

            // Clear is enabled only when no connection is given.
            this.butClear.Sensitive = connection == null;

            // Host widgets are sensitive without a connection or when it uses my-account settings
            // for the host. The same test picks the values: user settings if true, otherwise the
            // connection's own URL and port, with the decimal port cast to int.
            this.sgHost.Widgets.ForEach(widget =>
            {
                widget.Sensitive = this.connection?.UseMyAccountSettingsForHost ?? true;
            });
            if (this.connection?.UseMyAccountSettingsForHost ?? true)
            {
                this.txtServiceUrl.Text = DataSourceService.UserSettings.PleasantPasswordServerWebUrl;
                this.spinPort.Value = (int) DataSourceService.UserSettings.PleasantPasswordServerPort;
            }
            else
            {
                this.txtServiceUrl.Text = this.connection.PleasantPasswordServerWebUrl;
                this.spinPort.Value = (int) this.connection.PleasantPasswordServerPort;
            }

            // The account group follows the same rule as the host group, using
            // UseMyAccountSettings.
            this.sgAccount.Widgets.ForEach(widget =>
            {
                widget.Sensitive = this.connection?.UseMyAccountSettings ?? true;
            });
            if (this.connection?.UseMyAccountSettings ?? true)
            {
                this.txtUsername.Text = DataSourceService.UserSettings.PleasantPasswordServerUserName;
                this.txtPassword.Text = DataSourceService.UserSettings.PleasantPasswordServerPassword;
            }
            else
            {
                this.txtUsername.Text = this.connection.PleasantPasswordServerUserName;
                this.txtPassword.Text = this.connection.PleasantPasswordServerPassword;
            }
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Builds a temporary CredentialsConnection from the typed URL and port so
        /// PleasantPasswordServerReader can derive the address, then opens it in the browser. An
        /// empty URL shows an error instead, and a null or empty Uri opens nothing.
        /// </summary>
        private void OnBrowse(object sender, EventArgs args)
        {
            if (string.IsNullOrEmpty(this.txtServiceUrl.Text))
            {
                UIService.ShowErrorMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.TheServerUrlIsRequired);
                return;
            }

            var connection = new CredentialsConnection { PleasantPasswordServerWebUrl = this.txtServiceUrl.Text, PleasantPasswordServerPort = (decimal) this.spinPort.Value };
            using (var reader = new PleasantPasswordServerReader(connection))
            {
                if (reader.Uri == null || string.IsNullOrEmpty(reader.Uri.ToString()))
                {
                    return;
                }

                WebBrowserService.OpenBrowser(reader.Uri.ToString());
            }
        }

        /// <summary>
        /// Resets all four fields; the port goes back to a fixed value, not to the user setting.
        /// </summary>
        private void OnClear(object sender, EventArgs args)
        {
            this.txtServiceUrl.Text = string.Empty;
            this.spinPort.Value = 10001;

            this.txtUsername.Text = string.Empty;
            this.txtPassword.Text = string.Empty;
        }

        /// <summary>
        /// Writes host and account values into user settings only for groups that use them, then
        /// saves once if any group did. A connection's own values are never written here.
        /// </summary>
        private void OnOk(object sender, EventArgs args)
        {
            if (this.connection == null || this.connection.UseMyAccountSettingsForHost)
            {
                DataSourceService.UserSettings.PleasantPasswordServerWebUrl = this.txtServiceUrl.Text;
                DataSourceService.UserSettings.PleasantPasswordServerPort = (decimal) this.spinPort.Value;
            }

            if (this.connection == null || this.connection.UseMyAccountSettings)
            {
                DataSourceService.UserSettings.PleasantPasswordServerUserName = this.txtUsername.Text;
                DataSourceService.UserSettings.PleasantPasswordServerPassword = this.txtPassword.Text;
            }

            if (this.connection == null || this.connection.UseMyAccountSettings || this.connection.UseMyAccountSettingsForHost)
            {
                DataSourceService.SaveUserSettings();
            }
        }

        /// <summary>
        /// OK is enabled when URL, username and password are all filled. With no connection it is
        /// also enabled when username and password are both empty or both filled, or when the URL
        /// is filled. Example: no connection, username "a", empty password and URL makes both parts
        /// false, so OK is disabled.
        /// </summary>
        private void OnValueChange(object sender, EventArgs args)
        {
            this.butOk.Sensitive = (!string.IsNullOrEmpty(this.txtUsername.Text) && !string.IsNullOrEmpty(this.txtPassword.Text) && !string.IsNullOrEmpty(this.txtServiceUrl.Text)) || (this.connection == null && (string.IsNullOrEmpty(this.txtUsername.Text) == string.IsNullOrEmpty(this.txtPassword.Text) || !string.IsNullOrEmpty(this.txtServiceUrl.Text)));
        }

        #endregion Methods
    }
}

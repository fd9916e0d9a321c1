/*
 * Builds a quick-connect dialog. The constructor loads the layout and adds a popover menu of six
 * fixed protocol items and one item per session template. It restores the saved type and fills the
 * host dropdown from the stored history. Picking a menu item updates the type icon and writes the
 * item's tag to the options at once. OK passes host, user, password, the saved type and the open
 * mode to the quick-connect manager and answers Yes or No. Clearing the history empties both the
 * stored list and the dropdown.
 */
namespace Client.Windows
{
    using Client.Helpers;
    using Client.Views.Controls;
    using Daldevel.Drawing;
    using Daldevel.RemoteDesktopManager;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Services;
    using Daldevel.RemoteDesktopManager.Services.Managers;
    using Daldevel.Utils;
    using Gtk;
    using System;
    using System.Linq;

    /// <summary>
    /// Opens a host directly with a chosen built-in protocol or session template. The choice and
    /// the host history are kept in the options.
    /// </summary>
    public class QuickConnectWindow : BaseModalDialog
    {
        #region Fields

        [Builder.Object]
        private readonly ComboBox cbHosts;

        [Builder.Object]
        private readonly Box boxMenuItems;

        [Builder.Object]
        private readonly Button butOk;

        [Builder.Object]
        private readonly Button butType;

        [Builder.Object]
        private readonly Entry txtHost;

        [Builder.Object]
        private readonly Entry txtUsername;

        [Builder.Object]
        private readonly Entry txtPassword;

        [Builder.Object]
        private readonly Gtk.Image imgType;

        [Builder.Object]
        private readonly Popover popoverType;

        /// <summary>
        /// The menu item last picked, or the one restored from the saved type. It stays null until
        /// one of these happens.
        /// </summary>
        private QuickConnectMenuItem currentItem;

        #endregion Fields

        #region Constructor

        public QuickConnectWindow() : this(BuilderHelper.CreateBuilder("Windows.QuickConnectWindow"))
        {
        }

        private QuickConnectWindow(Builder builder) : base(builder.GetObject("MainWidget").Handle)
        {
            // This must run first, because it fills the [Builder.Object] fields that the lines
            // below use.
            builder.Autoconnect(this);
            BuilderHelper.Translate(this);

            new PasswordVisibiltyButton(builder.GetRawObject("butPassword"), this.txtPassword.Handle);

            // This runs before the history is loaded. It may set currentItem and the type icon
            // from the saved QuickConnectType.
            this.InitializeConnectTypes();

            // Fills the host dropdown with the saved quick-connect history.
            OptionManager.Options.QuickConnect.ForEach(i => ((ListStore) this.cbHosts.Model).AppendValues(i.ToString()));
        }

        #endregion Constructor

        #region Methods

        private void OnButClearHistory(object sender, EventArgs args)
        {
            // The stored history is emptied and saved before the dropdown is cleared. The dropdown
            // then gets one empty row instead of being left with no rows.
            OptionManager.Options.QuickConnect.Clear();
            OptionManager.SaveOptions(false);
            this.txtHost.Text = string.Empty;
            ((ListStore) this.cbHosts.Model).Clear();
            ((ListStore) this.cbHosts.Model).AppendValues(string.Empty);
        }

        private void OnButType(object sender, EventArgs args)
        {
            this.popoverType.Popup();
        }

        private void OnItemSelected(object sender, EventArgs args)
        {
            // The popover closes whatever the sender is, even when it is not a menu item.
            this.popoverType.Hide();

            var item = sender as QuickConnectMenuItem;

            if (item != null)
            {
                this.imgType.Pixbuf = item.Image;
                this.currentItem = item;
            }

            // The choice is persisted immediately. If the sender is not a menu item and nothing
            // was chosen before, currentItem is still null here.
            OptionManager.Options.QuickConnectType = this.currentItem.Tag;
            OptionManager.SaveOptions(false);
        }

        private void OnOk(object sender, EventArgs args)
        {
            // Yes means a connection was started. No covers an empty host or a failed connect.
            this.Respond(this.OnConnect() ? ResponseType.Yes : ResponseType.No);
        }

        private void OnCancel(object sender, EventArgs args)
        {
            this.Respond(ResponseType.Cancel);
        }

        private void OnBrowseHosts(object sender, EventArgs args)
        {
            // A null result from the host picker keeps the host text already typed.
            this.txtHost.Text = UIManager.SelectHost(null) ?? this.txtHost.Text;
        }

        private bool OnConnect()
        {
            var host = this.txtHost.Text;
            var username = this.txtUsername.Text;
            var password = this.txtPassword.Text;
            // An empty host returns false without calling the manager. Username and password may
            // be empty.
            if (string.IsNullOrEmpty(host))
            {
                return false;
            }

            // The type is read from the options, not from currentItem, so it is whatever
            // OnItemSelected last saved, possibly in an earlier session. The password is converted
            // to a SecureString for the call. The open mode is Embedded when DefaultOpenEmbedded
            // is set and Default otherwise.
            return QuickConnectManager.QuickConnect(new QuickConnectParameter { HostName = host, UserName = username,
                Password = StringUtils.ToSecureString(password),
                QuickConnectType = OptionManager.Options.QuickConnectType,
                ConnectionMode = OptionManager.Options.DefaultOpenEmbedded ? OpenConnectionMode.Embedded : OpenConnectionMode.Default });
        }

        private void InitializeConnectTypes()
        {
            // The Tag is stored as QuickConnectType and matched on reopen, so changing a tag loses
            // saved selections.
            QuickConnectMenuItem itemRDP = new QuickConnectMenuItem { Image = ImageResources.SessionRDPSmall, Name = "RDP", Text = BusinessResources.ConnectionType_RDPConfigured, Tag = "RDP" };
            itemRDP.Command += this.OnItemSelected;
            this.boxMenuItems.Add(itemRDP);

            QuickConnectMenuItem itemWayk = new QuickConnectMenuItem { Image = ImageResources.SessionWaykSmall, Name = "Wayk", Text = BusinessResources.ConnectionType_Wayk, Tag = "Wayk" };
            itemWayk.Command += this.OnItemSelected;
            this.boxMenuItems.Add(itemWayk);

            QuickConnectMenuItem itemSSH = new QuickConnectMenuItem { Image = ImageResources.SessionSshShellSmall, Name = "SSH", Text = BusinessResources.ConnectionType_SSHShell, Tag = "SSH" };
            itemSSH.Command += this.OnItemSelected;
            this.boxMenuItems.Add(itemSSH);

            QuickConnectMenuItem itemWEB = new QuickConnectMenuItem { Image = ImageResources.SessionWebBrowserSmall, Name = "WEB", Text = BusinessResources.ConnectionType_WebBrowser, Tag = "WEB" };
            itemWEB.Command += this.OnItemSelected;
            this.boxMenuItems.Add(itemWEB);

            QuickConnectMenuItem itemARD = new QuickConnectMenuItem { Image = ImageResources.SessionAppleRemoteDesktopSmall, Name = "ARD", Text = BusinessResources.ConnectionType_AppleRemoteDesktop, Tag = "ARD" };
            itemARD.Command += this.OnItemSelected;
            this.boxMenuItems.Add(itemARD);

            QuickConnectMenuItem itemVNC = new QuickConnectMenuItem { Image = ImageResources.SessionVNCSmall, Name = "VNC", Text = BusinessResources.ConnectionType_VNC, Tag = "VNC" };
            itemVNC.Command += this.OnItemSelected;
            this.boxMenuItems.Add(itemVNC);

            // The separator divides the six protocol items from the template items. Only templates
            // that the definition service treats as session types get an item.
            this.boxMenuItems.Add(new SeparatorMenuItem());
            var templates = TemplateService.Templates.Where(template => ConnectionDefinitionService.IsSessionType(template, false)).ToArray();
            foreach (var template in templates)
            {
                // Templates are tagged by their ID, which keeps them distinct from the protocol
                // tags.
                QuickConnectMenuItem itemTemplate = new QuickConnectMenuItem(TemplateManager.GetTemplateName(template)) { Name = template.ID.ToString(), Tag = template.ID.ToString(), Image = ImageService.GetSmallImage(template).ToPixbuf() };
                itemTemplate.Command += this.OnItemSelected;
                this.boxMenuItems.Add(itemTemplate);
            }

            // The item whose tag matches the saved type is restored. If none matches, the type
            // icon stays unset.
            this.boxMenuItems.Children.ForEach(child =>
            {
                var item = child as QuickConnectMenuItem;
                // The loop does not stop on a match, so if several items carry the saved tag, the
                // last one in the box wins.
                if (item != null && OptionManager.Options.QuickConnectType == item.Tag)
                {
                    this.currentItem = item;
                }
            });

            if (this.currentItem != null)
            {
                this.imgType.Pixbuf = this.currentItem.Image;
            }
        }
        #endregion Methods
    }
}

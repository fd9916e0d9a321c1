/*
 * Dialog for editing one-time-password settings: the key, code size, hash algorithm and time step.
 * When credential selection is allowed, it also offers a choice between the session's own values
 * and an OTP credential entry from the shared list or the private vault. The source-mode combo
 * drives the view: OnSourceModeChanged records the mode, shows either the default settings grid or
 * the credential picker, and refills the picker from a cached repository.
 * OnSelectedCredentialChanged records the chosen entry, and callers read the result through
 * OTPCredentialId or the settings properties. Column 1 of each combo model holds the value the
 * code reads back.
 */
namespace Client.Windows
{
    using System;
    using System.Linq;
    using Client.Helpers;
    using Client.Views.Controls;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.Utils;
    using Gtk;

    public class OTPSettingsWindow : BaseModalDialog
    {
        #region Fields

        [Builder.Object]
        private readonly ComboBox cbCodeSize;

        [Builder.Object]
        private readonly ComboBox cbCredential;

        [Builder.Object]
        private readonly ComboBox cbSourceMode;

        [Builder.Object]
        private readonly ComboBox cbHashAlgorithm;

        [Builder.Object]
        private readonly Entry txtKey;

        [Builder.Object]
        private readonly Grid DefaultView;

        [Builder.Object]
        private readonly SizeGroup sizeGroupCredentialSelect;

        [Builder.Object]
        private readonly SizeGroup sizeGroupModeSelect;

        [Builder.Object]
        private readonly SpinButton sbTimeStep;

        /// <summary>
        /// Connection whose Credentials receive the session-mode settings; it is null when the
        /// parameterless constructor is used.
        /// </summary>
        private readonly Connection credentialsConnection;

        /// <summary>
        /// Cache behind CredentialRepository, null until that property is first read.
        /// </summary>
        private Connection[] credentialRepository;

        /// <summary>
        /// Cache behind PrivateVaultCredentialRepository, null until that property is first read.
        /// </summary>
        private Connection[] privateVaultCredentialRepository;

        /// <summary>
        /// Backing value for SelectedCredential, set by the credential combo handler or by
        /// OTPCredentialId, and filled with a default on read while null.
        /// </summary>
        private Connection selectedCredential;

        private bool allowSelectCredential;

        /// <summary>
        /// Last mode read from cbSourceMode in OnSourceModeChanged; it holds the enum's default
        /// value until that handler runs.
        /// </summary>
        private OTPCredentialSourceMode currentCredentialSourceMode;

        #endregion Fields

        #region Constructor

        public OTPSettingsWindow(Connection credentialsConnection, bool allowSelectCredential = false) : this(credentialsConnection, allowSelectCredential, BuilderHelper.CreateBuilder("Windows.OTPSettingsWindow"))
        {
        }

        public OTPSettingsWindow(bool allowSelectCredential = false) : this(null, allowSelectCredential, BuilderHelper.CreateBuilder("Windows.OTPSettingsWindow"))
        {
        }

        private OTPSettingsWindow(Connection credentialsConnection, bool allowSelectCredential, Builder builder) : base(builder.GetObject("MainWidget").Handle)
        {
            // Autoconnect has to run first because it fills the Builder.Object fields that the
            // property setters below touch.
            builder.Autoconnect(this);
            BuilderHelper.Translate(this);

            this.credentialsConnection = credentialsConnection;
            // The property is used instead of the field so the selector widgets and DefaultView
            // get their visibility at once.
            this.AllowSelectCredential = allowSelectCredential;

            // Attaches the show/hide toggle to the key entry.
            new PasswordVisibiltyButton(builder.GetObject("butHidePassword").Handle, txtKey);
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// The setter shows or hides the source-mode and credential selectors together. DefaultView
        /// stays visible when selection is off or the mode reads as Session, and SelectedSourceMode
        /// reports Session whenever the mode combo is hidden.
        /// </summary>
        public bool AllowSelectCredential
        {
            get => this.allowSelectCredential;
            set
            {
                this.allowSelectCredential = value;
                foreach (var item in this.sizeGroupCredentialSelect.Widgets)
                {
                    item.Visible = value;
                }

                foreach (var item in this.sizeGroupModeSelect.Widgets)
                {
                    item.Visible = value;
                }

                this.DefaultView.Visible = !value || this.SelectedSourceMode == OTPCredentialSourceMode.Session;
            }
        }

        public string OTPKey
        {
            get => this.txtKey.Text;
            set => this.txtKey.Text = value;
        }

        public OTPCodeSize OTPCodeSize
        {
            get
            {
                TreeIter iter;
                // With no active row, Six is returned as the fallback.
                return this.cbCodeSize.GetActiveIter(out iter) ? (OTPCodeSize) this.cbCodeSize.Model.GetValue(iter, 1) : OTPCodeSize.Six;
            }
            // The setter hands EnumHelper.PopulateLocalized a predicate that is true only for
            // value.
            set => EnumHelper.PopulateLocalized(this.cbCodeSize, selectedValue => selectedValue == value);
        }

        public int OTPTimeStep
        {
            get => this.sbTimeStep.ValueAsInt;
            set => this.sbTimeStep.Value = value;
        }

        public OTPHashAlgorithm OTPHashAlgorithm
        {
            get
            {
                TreeIter iter;
                // With no active row, SHA1 is returned as the fallback.
                return this.cbHashAlgorithm.GetActiveIter(out iter) ? (OTPHashAlgorithm) this.cbHashAlgorithm.Model.GetValue(iter, 1) : OTPHashAlgorithm.SHA1;
            }
            set => EnumHelper.PopulateLocalized(this.cbHashAlgorithm, selectedValue => selectedValue == value);
        }

        /// <summary>
        /// An empty string stands for the session's own settings: the getter returns it for source
        /// index 0 or when no credential resolves, and otherwise returns the selected connection's
        /// ID. The setter resets to index 0 first, so an empty or unknown ID leaves the dialog in
        /// that state.
        /// </summary>
        public string OTPCredentialId
        {
            get => this.SelectedCredential == null ? string.Empty : (this.SourceIndex == 0 ? string.Empty : this.selectedCredential.ID.ToString());
            set
            {
                this.SourceIndex = 0;

                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                var connection = ConnectionManager.FindConnection(value);

                if (connection == null)
                {
                    return;
                }

                // Private connections are matched in the private-vault list at index 2, and others
                // in the shared list at index 1. If no cached entry has the same Guid,
                // SelectedCredential keeps its previous value.
                if (connection.IsPrivate)
                {
                    this.SourceIndex = 2;
                    foreach (var c in this.PrivateVaultCredentialRepository)
                    {
                        if (c.ID == value.ToGuid())
                        {
                            this.SelectedCredential = c;
                            break;
                        }
                    }
                }
                else
                {
                    this.SourceIndex = 1;
                    foreach (var c in this.CredentialRepository)
                    {
                        if (c.ID == value.ToGuid())
                        {
                            this.SelectedCredential = c;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reading fills a missing selection from the current mode: the first entry of the matching
        /// cache for the connection and private-vault modes, or credentialsConnection for Session.
        /// An empty cache leaves it null. The cache fields are read directly, not through the lazy
        /// properties, so they must already have been built by OnSourceModeChanged or
        /// OTPCredentialId.
        /// </summary>
        private Connection SelectedCredential
        {
            get
            {
                if (this.selectedCredential == null)
                {
                    switch (this.currentCredentialSourceMode)
                    {
                        case OTPCredentialSourceMode.Connection:
                            if (this.credentialRepository.Length > 0)
                            {
                                this.selectedCredential = this.credentialRepository[0];
                            }

                            break;
                        case OTPCredentialSourceMode.ConnectionPrivateVault:
                        case OTPCredentialSourceMode.ConnectionPrivateVaultLockedAccess:
                            if (this.privateVaultCredentialRepository.Length > 0)
                            {
                                this.selectedCredential = this.privateVaultCredentialRepository[0];
                            }

                            break;
                        case OTPCredentialSourceMode.Session:
                        {
                            // In Session mode, this read also writes the dialog's current values
                            // into credentialsConnection unless selection is allowed.
                            if (this.SaveInCredentialConnection())
                            {
                                this.selectedCredential = credentialsConnection;
                            }
                            break;
                        }
                        default:
                            // Do nothing because OTPCredentialSourceMode is not known
                            break;
                    }
                }

                return this.selectedCredential;
            }
            set => this.selectedCredential = value;
        }

        /// <summary>
        /// Built once from ConnectionManager.Connections, keeping only credential entries whose
        /// credential type is OTP. Later changes to that list are not picked up while this dialog
        /// exists.
        /// </summary>
        private Connection[] CredentialRepository
        {
            get
            {
                if (this.credentialRepository == null)
                {
                    this.credentialRepository = ConnectionManager.Connections.Where(x => x.ConnectionType == ConnectionType.Credential && x.Credentials.CredentialType == CredentialResolverConnectionType.OTP).ToArray();
                }

                return this.credentialRepository;
            }
        }

        /// <summary>
        /// Same filter as CredentialRepository, applied to PrivateConnectionManager.Connections.
        /// </summary>
        private Connection[] PrivateVaultCredentialRepository
        {
            get
            {
                if (this.privateVaultCredentialRepository == null)
                {
                    this.privateVaultCredentialRepository = PrivateConnectionManager.Connections.Where(x => x.ConnectionType == ConnectionType.Credential && x.Credentials.CredentialType == CredentialResolverConnectionType.OTP).ToArray();
                }

                return this.privateVaultCredentialRepository;
            }
        }

        /// <summary>
        /// Falls back to Session when the mode combo is hidden or has no active row.
        /// </summary>
        private OTPCredentialSourceMode SelectedSourceMode
        {
            get
            {
                TreeIter iter;
                return this.cbSourceMode.Visible && this.cbSourceMode.GetActiveIter(out iter) ? (OTPCredentialSourceMode) this.cbSourceMode.Model.GetValue(iter, 1) : OTPCredentialSourceMode.Session;
            }
        }

        /// <summary>
        /// Row index in cbSourceMode; OTPCredentialId reads 0 as the session and sets 1 for the
        /// shared list and 2 for the private vault.
        /// </summary>
        private int SourceIndex
        {
            get => this.cbSourceMode.Active;
            set => this.cbSourceMode.Active = value;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Copies the key, code size, hash algorithm and time step from the widgets into
        /// credentialsConnection.Credentials. The copy is skipped when selection is allowed, and
        /// the method returns true in both branches.
        /// </summary>
        private bool SaveInCredentialConnection()
        {
            if (this.allowSelectCredential)
            {
                return true;
            }

            this.credentialsConnection.Credentials.OTPCodeSize = this.OTPCodeSize;
            this.credentialsConnection.Credentials.OTPHashAlgorithm = this.OTPHashAlgorithm;
            this.credentialsConnection.Credentials.OTPKey = this.OTPKey;
            this.credentialsConnection.Credentials.OTPTimeStep = this.OTPTimeStep;
            return true;
        }

        /// <summary>
        /// In Session mode the credential is credentialsConnection. In the three connection modes
        /// it is the Connection object stored in column 1 of the active picker row, and with no
        /// active row the previous value is kept.
        /// </summary>
        private void OnSelectedCredentialChanged(object sender, EventArgs args)
        {
            TreeIter iter;

            switch (this.currentCredentialSourceMode)
            {
                case OTPCredentialSourceMode.Session:
                {
                    this.selectedCredential = this.credentialsConnection;
                    return;
                }
                case OTPCredentialSourceMode.Connection:
                case OTPCredentialSourceMode.ConnectionPrivateVault:
                case OTPCredentialSourceMode.ConnectionPrivateVaultLockedAccess:
                {
                    if(this.cbCredential.GetActiveIter(out iter))
                    {
                        this.selectedCredential = (Connection)this.cbCredential.Model.GetValue(iter, 1);
                    }

                    return;
                }
                default:
                {
                    // Do nothing when credential source mode is unknown
                    return;
                }
            }
        }

        private void OnSourceModeChanged(object sender, EventArgs args)
        {
            var modelCbCredential = this.cbCredential.Model as ListStore;
            TreeIter iter;

            // Without an active mode row nothing changes, so the stored mode and the view stay as
            // they were.
            if (!this.cbSourceMode.GetActiveIter(out iter))
            {
                return;
            }

            this.currentCredentialSourceMode = (OTPCredentialSourceMode) this.cbSourceMode.Model.GetValue(iter, 1);
            // Session shows the default settings grid and hides the credential picker; every other
            // mode does the reverse.
            this.DefaultView.Visible = this.currentCredentialSourceMode == OTPCredentialSourceMode.Session;

            foreach (var widget in this.sizeGroupCredentialSelect.Widgets)
            {
                widget.Visible = !this.DefaultView.Visible;
            }

            switch (this.currentCredentialSourceMode)
            {
                case OTPCredentialSourceMode.Connection:
                {
                    // The picker list is cleared and rebuilt on each change, with the name in
                    // column 0 and the Connection itself in column 1 for
                    // OnSelectedCredentialChanged. If the model is not a ListStore, the ?. calls
                    // do nothing.
                    modelCbCredential?.Clear();
                    foreach (var connection in this.CredentialRepository)
                    {
                        modelCbCredential?.AppendValues(connection.Name, connection);
                    }
                    return;
                }
                case OTPCredentialSourceMode.ConnectionPrivateVault:
                // Both private-vault modes fill the picker from the same list.
                case OTPCredentialSourceMode.ConnectionPrivateVaultLockedAccess:
                {
                    modelCbCredential?.Clear();
                    foreach (var connection in this.PrivateVaultCredentialRepository)
                    {
                        modelCbCredential?.AppendValues(connection.Name, connection);
                    }
                    return;
                }
                default:
                {
                    // Do nothing on other currentCredentialSourceMode
                    return;
                }
            }
        }

        private void ShowPasswordGenerator(object sender, EventArgs args)
        {
            var password = UIManager.ShowPasswordGenerator(true, null);
            // A null or empty result from the generator keeps the current key.
            this.txtKey.Text = !string.IsNullOrEmpty(password) ? password : this.txtKey.Text;
        }

        #endregion Methods
    }
}

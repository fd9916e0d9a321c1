/*
 * Shows a modal prompt loaded from a builder layout and hands back the typed text through
 * Passphrase. The text-change handler keeps the OK button in step with the entry on every edit.
 */
namespace Client.Windows
{
    using Client.Helpers;
    using Client.Views.Controls;
    using Gtk;
    using System;

    /// <summary>
    /// Prompt for the organization passphrase. OK is enabled only while the text is non-empty.
    /// </summary>
    public class PassPortalOrganizationPassphraseWindow : BaseModalDialog
    {
        #region Fields

        [Builder.Object]
        private readonly Entry txtPassphrase;

        [Builder.Object]
        private readonly Button butOk;

        #endregion Fields

        #region Constructor

        public PassPortalOrganizationPassphraseWindow() : this(BuilderHelper.CreateBuilder("Windows.PassPortalOrganizationPassphraseWindow"))
        {
        }

        private PassPortalOrganizationPassphraseWindow(Builder builder) : base(builder.GetObject("MainWidget").Handle)
        {
            // Autoconnect fills txtPassphrase and butOk, so it must run before either field is
            // used.
            builder.Autoconnect(this);
            BuilderHelper.Translate(this);
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// The raw entry text is returned, so whitespace-only input counts as non-empty and enables
        /// OK.
        /// </summary>
        public string Passphrase => this.txtPassphrase.Text;

        #endregion Properties

        #region Methods

        private void OnPasswordChange(object sender, EventArgs args)
        {
            this.butOk.Sensitive = !string.IsNullOrEmpty(this.txtPassphrase.Text);
        }

        #endregion Methods
    }
}

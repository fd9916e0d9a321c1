/*
 * Checks that the passphrase dialog masks its entry and enables OK only while text is present. On
 * OK it responds with ResponseType.Ok and exposes the typed text as Passphrase.
 */
namespace Client.Tests
{
    using Client.Windows;
    using Gtk;
    using Xunit;

    public class PassPortalOrganizationPassphraseWindowTests
    {
        [Fact]
        public void OkFollowsTheTextAndAnswersWithThePassphrase()
        {
            var window = new PassPortalOrganizationPassphraseWindow();
            var txtPassphrase = Gui.Field<Entry>(window, "txtPassphrase");
            var butOk = Gui.Field<Button>(window, "butOk");
            var response = ResponseType.None;
            // The handler records the response so the click's outcome can be asserted.
            window.Response += (sender, args) => response = args.ResponseId;

            Assert.False(txtPassphrase.Visibility);
            Assert.False(butOk.Sensitive);
            txtPassphrase.Text = "s3cret";
            Assert.True(butOk.Sensitive);
            // Clearing the text disables OK again, so the check follows every change, not just the
            // first.
            txtPassphrase.Text = string.Empty;
            Assert.False(butOk.Sensitive);

            txtPassphrase.Text = "correct horse";
            butOk.Click();
            Assert.Equal(ResponseType.Ok, response);
            Assert.Equal("correct horse", window.Passphrase);
            window.Destroy();
        }
    }
}

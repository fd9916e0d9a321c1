/*
 * Shows a parentless modal error box with one OK button, waits for it, then destroys it.
 */
namespace Daldevel.RemoteDesktopManager.Services
{
    using Gtk;

    public static class UIService
    {
        public static void ShowErrorMessage(string text)
        {
            var dialog = new MessageDialog(null, DialogFlags.Modal, MessageType.Error, ButtonsType.Ok, text);
            dialog.Run();
            dialog.Destroy();
        }
    }
}

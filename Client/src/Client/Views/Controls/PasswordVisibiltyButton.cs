namespace Client.Views.Controls
{
    using System;
    using Gtk;

    /// <summary>
    /// Makes a toggle button show or hide the text of an entry; the text starts hidden.
    /// </summary>
    public class PasswordVisibiltyButton
    {
        public PasswordVisibiltyButton(IntPtr toggleButton, Entry entry)
        {
            var button = (ToggleButton) GLib.Object.GetObject(toggleButton);
            button.Active = false;
            entry.Visibility = false;
            button.Toggled += (sender, args) => entry.Visibility = button.Active;
        }

        public PasswordVisibiltyButton(IntPtr toggleButton, IntPtr entry) : this(toggleButton, (Entry) GLib.Object.GetObject(entry))
        {
        }
    }
}

namespace Client.Views.Controls
{
    using System;
    using Gtk;

    /// <summary>
    /// The dialog of a window, made from the MainWidget of its view.
    /// </summary>
    public class BaseModalDialog : Dialog
    {
        public BaseModalDialog(IntPtr raw) : base(raw)
        {
        }
    }
}

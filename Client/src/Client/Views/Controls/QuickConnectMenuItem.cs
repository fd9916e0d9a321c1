namespace Client.Views.Controls
{
    using System;
    using Gtk;

    /// <summary>
    /// A flat button of the quick connect popover, showing an image and a text. It raises Command,
    /// with itself as sender, when clicked.
    /// </summary>
    public class QuickConnectMenuItem : Button
    {
        public QuickConnectMenuItem()
        {
            this.Relief = ReliefStyle.None;
            this.AlwaysShowImage = true;
            this.Clicked += (sender, args) => this.Command?.Invoke(this, args);
            this.Show();
        }

        public QuickConnectMenuItem(string text) : this()
        {
            this.Text = text;
        }

        public event EventHandler Command;

        public new Gdk.Pixbuf Image
        {
            get => (base.Image as Gtk.Image)?.Pixbuf;
            set => base.Image = new Gtk.Image(value);
        }

        public string Text
        {
            get => this.Label;
            set => this.Label = value;
        }

        public string Tag { get; set; }
    }
}

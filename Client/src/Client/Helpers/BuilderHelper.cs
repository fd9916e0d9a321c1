namespace Client.Helpers
{
    using Gtk;

    public static class BuilderHelper
    {
        /// <summary>
        /// A builder over the view embedded as name.glade.
        /// </summary>
        public static Builder CreateBuilder(string name)
        {
            // A list of a view may hold managed objects, in columns of type GtkSharpValue, a GType
            // that is registered when first asked for.
            _ = (GLib.GType) typeof(object);
            return new Builder(typeof(BuilderHelper).Assembly, name + ".glade", null);
        }

        /// <summary>
        /// The program carries only the English texts of its views, so there is nothing to
        /// translate.
        /// </summary>
        public static void Translate(object view)
        {
        }
    }
}

using Xunit;

// GTK is driven from one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Client.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    internal static class Gui
    {
        [ModuleInitializer]
        internal static void Initialize()
        {
            // DataSource.xml and Options.xml go to a folder of this run, not to the user's.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory().FullName);
            Gtk.Application.Init();
        }

        /// <summary>
        /// A widget that a window binds from its view.
        /// </summary>
        internal static T Field<T>(object window, string name)
        {
            return (T) window.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
        }
    }
}

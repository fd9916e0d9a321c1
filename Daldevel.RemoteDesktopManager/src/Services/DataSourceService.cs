namespace Daldevel.RemoteDesktopManager.Services
{
    using System;
    using System.IO;
    using System.Xml.Serialization;
    using Daldevel.RemoteDesktopManager.Business;

    /// <summary>
    /// The data source, DataSource.xml in the user's settings folder. It is read on first use, a
    /// missing file reading as an empty data source, and written whole on save.
    /// </summary>
    public static class DataSourceService
    {
        private static DataSource dataSource;

        public static DataSource DataSource => dataSource ??= Read<DataSource>("DataSource.xml");

        public static UserSettings UserSettings => DataSource.UserSettings;

        public static void Save()
        {
            Write("DataSource.xml", DataSource);
        }

        public static void SaveUserSettings()
        {
            Save();
        }

        /// <summary>
        /// Reads a file of the settings folder with XmlSerializer; a missing file reads as the
        /// defaults of T.
        /// </summary>
        internal static T Read<T>(string fileName) where T : new()
        {
            var path = GetPath(fileName);
            if (!File.Exists(path))
            {
                return new T();
            }

            using (var stream = File.OpenRead(path))
            {
                return (T) new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        internal static void Write<T>(string fileName, T value)
        {
            var path = GetPath(fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, value);
            }
        }

        private static string GetPath(string fileName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RemoteDesktopManager", fileName);
        }
    }
}

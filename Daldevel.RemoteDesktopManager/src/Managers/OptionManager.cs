namespace Daldevel.RemoteDesktopManager.Managers
{
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Services;

    /// <summary>
    /// The local options, Options.xml in the user's settings folder.
    /// </summary>
    public static class OptionManager
    {
        private static Options options;

        public static Options Options => options ??= DataSourceService.Read<Options>("Options.xml");

        /// <summary>
        /// Writes the options. With reload set, the next use reads them again from the file.
        /// </summary>
        public static void SaveOptions(bool reload)
        {
            DataSourceService.Write("Options.xml", Options);
            if (reload)
            {
                options = null;
            }
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Business
{
    using System.Collections.Generic;

    /// <summary>
    /// The content of DataSource.xml: the entries, shared and private, the templates and the user
    /// settings.
    /// </summary>
    public class DataSource
    {
        public List<Connection> Connections { get; set; } = new List<Connection>();

        public List<Connection> Templates { get; set; } = new List<Connection>();

        public UserSettings UserSettings { get; set; } = new UserSettings();
    }
}

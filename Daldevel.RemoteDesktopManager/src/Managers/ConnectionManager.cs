namespace Daldevel.RemoteDesktopManager.Managers
{
    using System.Collections.Generic;
    using System.Linq;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Services;
    using Daldevel.Utils;

    public static class ConnectionManager
    {
        /// <summary>
        /// The shared entries of the data source.
        /// </summary>
        public static IEnumerable<Connection> Connections => DataSourceService.DataSource.Connections.Where(connection => !connection.IsPrivate);

        /// <summary>
        /// The entry, shared or private, with that ID; null when there is none.
        /// </summary>
        public static Connection FindConnection(string id)
        {
            var guid = id.ToGuid();
            return DataSourceService.DataSource.Connections.FirstOrDefault(connection => connection.ID == guid);
        }
    }
}

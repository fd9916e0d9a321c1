/*
 * Keeps the data source entries whose IsPrivate is set, the complement of
 * ConnectionManager.Connections. The query is lazy and runs again on each enumeration.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    using System.Collections.Generic;
    using System.Linq;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Services;

    public static class PrivateConnectionManager
    {
        /// <summary>
        /// The entries of the private vault.
        /// </summary>
        public static IEnumerable<Connection> Connections => DataSourceService.DataSource.Connections.Where(connection => connection.IsPrivate);
    }
}

/*
 * Exposes the data source's template list, which QuickConnectManager searches by ID for quick
 * connect tags.
 */
namespace Daldevel.RemoteDesktopManager.Services
{
    using System.Collections.Generic;
    using Daldevel.RemoteDesktopManager.Business;

    public static class TemplateService
    {
        public static IEnumerable<Connection> Templates => DataSourceService.DataSource.Templates;
    }
}

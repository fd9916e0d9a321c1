/*
 * A template's display name is its stored Name, returned unchanged.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    using Daldevel.RemoteDesktopManager.Business;

    public static class TemplateManager
    {
        public static string GetTemplateName(Connection template)
        {
            return template.Name;
        }
    }
}

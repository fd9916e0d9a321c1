/*
 * Holds the fixed web addresses the application uses for help and social pages, documentation,
 * purchase pages, translation settings, a blank page and update or add-on downloads, grouped by
 * region. Nothing here runs logic; callers read the members directly.
 */
namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Most members are const, so C# copies their values into each compiled caller; changing one
    /// means rebuilding every assembly that reads it, or those callers keep the old address.
    /// </summary>
    public static class UrlConsts
    {
        #region HELP URLS

        public const string RDM_WHATS_NEW = "https://remotedesktopmanager.com/home/whatsnew";
        public const string RDM_TRIAL = "https://remotedesktopmanager.com/Home/Trial";
        public const string RDM_DOWNLOAD = "https://remotedesktopmanager.com/Home/Download";
        public const string RDM_DOWNLOAD_FREE = "https://remotedesktopmanager.com/Home/DownloadFree";
        public const string HUB_HOME = "https://password.daldevel.net";
        public const string CLOUD_HOME = "https://cloud.daldevel.net";
        public const string CLOUD_ACCOUNT = "https://account.daldevel.com";
        public const string CLOUD_LOGIN = "https://login.daldevel.com";
        public const string CLOUD_FORGOT_PASSWORD = "https://login.daldevel.com";
        public const string CLOUD_CREATE_ACCOUNT = "https://daldevel.net/cloud/account/create";
        public const string DPS_HOME = "https://server.daldevel.net";
        public const string RDM_HOME = "https://remotedesktopmanager.com";

        /// <summary>
        /// Several entries go through one shared redirection path, each with its own identifier, so
        /// the page actually reached depends on that endpoint; retargeting one of them only needs
        /// its identifier changed.
        /// </summary>
        public const string RDM_FREE_HELP_REGISTRATION = "https://api.daldevel.net/redirection/d9df9d45-035d-42b0-b7d5-b9dabf194cbf";
        
        public const string RDM_YOUTUBE = "https://youtube.daldevel.net";
        public const string RDM_FACEBOOK = "https://facebook.daldevel.net";
        public const string RDM_LINKEDIN = "https://linkedin.daldevel.net";
        public const string RDM_BLOG = "https://blog.daldevel.net";
        public const string RDM_SPICEWORKS = "https://spice.daldevel.net";
        public const string RDM_TWITTER = "https://twitter.daldevel.net";

        public const string HELP_AUTO_TYPING_MACRO = "https://api.daldevel.net/redirection/c8547dce-790f-4d8b-899d-11422cf4c68e";
        
        public const string AZURE_APP_SETTINGS_HELP = "https://api.daldevel.net/redirection/8aeef957-e3ec-47fc-8c3a-fa305865cb7a";
        public const string TELNET_FEATURE = "https://api.daldevel.net/redirection/cd008f77-4c6a-41bf-a89f-570a2269c6ff";
        public const string TLS_OPTION_HELP = "https://api.daldevel.net/redirection/ab146cb2-b612-4f72-9b89-8c02757aafb0";
        /// <summary>
        /// Unlike the redirection entries, this one points straight at public SQL Server
        /// documentation.
        /// </summary>
        public const string CONTAINED_DATABASE_USER_HELP = "https://docs.microsoft.com/en-us/sql/relational-databases/security/contained-database-users-making-your-database-portable";

        public const string KEEPASS_INSTALLATION_INFORMATION = "https://api.daldevel.net/redirection/9c2a5ea0-8856-4c69-96d4-26c5254cfe09";

        public const string LOGMEIN_INFORMATION = "https://api.daldevel.net/redirection/11053038-9070-4db3-a3bd-f2e3303d5b6d";

        /// <summary>
        /// Unlike the surrounding constants, these three are read-only properties, so each read
        /// yields the value at run time and callers need no rebuild, but they cannot appear in
        /// attribute arguments, switch cases or other constant expressions. All three return the
        /// same store address.
        /// </summary>
        public static string RDM_BUY => "https://store.daldevel.net";
        public static string DPS_BUY => "https://store.daldevel.net";
        public static string CLOUD_BUY => "https://store.daldevel.net";
        public const string CLOUD_SERVICES_ONLINE_BACKUP = "https://helpcloud.daldevel.net/onlinebackup_introduction.htm";


        #endregion

        #region PERSONAL SETTINGS URLS

        public const string TRANSLATION_MANAGER = "https://api.daldevel.net/Redirection/21af5f2e-9d3a-40e2-a2ce-3643ff289a30";

        #endregion

        #region GENERAL

        /// <summary>
        /// about:blank is the standard address of an empty page, so a browser control can be
        /// cleared without any network request.
        /// </summary>
        public const string BLANK = "about:blank";

        #endregion

        #region UPDATE ADDON

        /// <summary>
        /// UPDATE_REPOSITORY and UPDATE_FEED_URL_FORMAT hold the same address.
        /// </summary>
        public const string UPDATE_REPOSITORY = "https://daldevel.net/products.htm";
        public const string EXTERNAL_ADDON_FILENAME = "https://remotedesktopmanager.com/productInfo.htm";
        public const string SESSION_TOOL_FILENAME = "https://remotedesktopmanager.com/data/SessionScriptToolInfos.zip";
        public const string SESSION_TOOL_DATA = "https://remotedesktopmanager.com/Download/SessionScriptTool";
        public const string UPDATE_FEED_URL_FORMAT = "https://daldevel.net/products.htm";

        #endregion
    }
}

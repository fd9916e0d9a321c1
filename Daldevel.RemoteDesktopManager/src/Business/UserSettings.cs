namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The user's own account on the password server.
    /// </summary>
    public class UserSettings
    {
        public string PleasantPasswordServerWebUrl { get; set; } = string.Empty;

        public decimal PleasantPasswordServerPort { get; set; } = 10001;

        public string PleasantPasswordServerUserName { get; set; } = string.Empty;

        public string PleasantPasswordServerPassword { get; set; } = string.Empty;
    }
}

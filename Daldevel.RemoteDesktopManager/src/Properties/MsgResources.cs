namespace Daldevel.RemoteDesktopManager.Properties
{
    /// <summary>
    /// Messages shown to the user.
    /// </summary>
    public static class MsgResources
    {
        public const string TheServerUrlIsRequired = "The server URL is required.";
    }
}

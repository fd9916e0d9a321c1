namespace Daldevel.RemoteDesktopManager.Business
{
    using System.Collections.Generic;

    /// <summary>
    /// The content of Options.xml, the local options of this machine.
    /// </summary>
    public class Options
    {
        /// <summary>
        /// The quick connect host history, the latest first.
        /// </summary>
        public List<string> QuickConnect { get; set; } = new List<string>();

        /// <summary>
        /// The tag of the protocol or template last chosen in the quick connect window.
        /// </summary>
        public string QuickConnectType { get; set; }

        public bool DefaultOpenEmbedded { get; set; } = true;
    }
}

namespace Daldevel.RemoteDesktopManager.Services
{
    using System;
    using Daldevel.RemoteDesktopManager.Business;

    /// <summary>
    /// A session that was opened, reached or not.
    /// </summary>
    public interface IEmbeddedConnectionConnected
    {
        Connection Connection { get; }

        bool HasEmbeddedView { get; }

        int Index { get; }

        bool IsConnected { get; }

        OpenConnectionMode OpenConnectionMode { get; }

        DateTime StartTime { get; }

        string Title { get; }
    }
}

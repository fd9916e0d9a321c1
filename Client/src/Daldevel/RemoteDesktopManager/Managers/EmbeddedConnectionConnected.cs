/*
 * Holds a fixed snapshot of an embedded connection's state, taken once in the constructor and
 * exposed through read-only IEmbeddedConnectionConnected properties.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public class EmbeddedConnectionConnected : IEmbeddedConnectionConnected
	{
		public EmbeddedConnectionConnected(Connection connection, bool isConnected,
			DateTime startTime, string title, OpenConnectionMode openConnectionMode)
		{
			Connection = connection;
			IsConnected = isConnected;
			StartTime = startTime;
			Title = title;
			OpenConnectionMode = openConnectionMode;
			// Index is not a constructor argument; every instance starts at -1 and, being
			// get-only, keeps it.
			Index = -1;
			// Likewise fixed: every instance reports an embedded view.
			HasEmbeddedView = true;
		}

		#region IEmbeddedConnectionConnected Implementation

		public Connection Connection { get; }
		public bool HasEmbeddedView { get; }
		public int Index { get; }
		public bool IsConnected { get; }
		public OpenConnectionMode OpenConnectionMode { get; }
		public DateTime StartTime { get; }

		public string Title { get; }

		#endregion
	}
}

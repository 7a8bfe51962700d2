using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    /// <summary>Whether a refresh fetched the entries again, and the entries found again after it.</summary>
    public class RefreshConnectionResult
    {
        public RefreshConnectionResult(bool hasRefreshed, params Connection[] connections)
        {
            HasRefreshed = hasRefreshed;
            Connections = connections ?? new Connection[0];
        }

        public bool HasRefreshed { get; }

        public Connection[] Connections { get; }

        public Connection Connection => Connections.Length > 0 ? Connections[0] : null;
    }
}

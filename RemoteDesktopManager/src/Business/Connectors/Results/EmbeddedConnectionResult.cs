using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    /// <summary>A session shown inside the application rather than in an outside program.</summary>
    public class EmbeddedConnectionResult : ConnectionResult
    {
        public EmbeddedConnectionResult(ConnectionType connectionType, Connection connection, OpenConnectionMode mode)
            : base(connectionType, connection, mode, null)
        {
        }
    }
}

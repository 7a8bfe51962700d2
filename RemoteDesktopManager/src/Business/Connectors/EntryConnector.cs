using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// Entries that are not sessions (folders, reports, inventory, play lists, ...) go the way the
    /// rest of the code sends them: ActionService.ExecuteEntry. No session is tracked.
    /// </summary>
    public class EntryConnector : BaseConnector
    {
        public EntryConnector(ConnectionConnectorDescriptor connectorDescriptor) : base(connectorDescriptor)
        {
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window)
        {
            ActionService.ExecuteEntry(connection, mode, null);
            return null;
        }
    }
}

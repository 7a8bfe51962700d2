using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// For a type whose vendor server or tool exists nowhere here: says so and opens nothing.
    /// </summary>
    public class NotAvailableConnector : BaseConnector
    {
        public NotAvailableConnector(ConnectionConnectorDescriptor connectorDescriptor) : base(connectorDescriptor)
        {
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window)
        {
            UIService.ShowErrorMessage(string.Format(MsgResources.XIsNotAvailableHere, Descriptor.Name));
            return null;
        }
    }

    /// <summary>
    /// For a retired type: the entry can still be edited and exported, not opened.
    /// </summary>
    public class DeprecatedConnector : BaseConnector
    {
        public DeprecatedConnector(ConnectionConnectorDescriptor connectorDescriptor) : base(connectorDescriptor)
        {
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window)
        {
            UIService.ShowErrorMessage(MsgResources.ThisEntryTypeIsNotSupported);
            return null;
        }
    }
}

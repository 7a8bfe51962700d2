/*
 * Describes the OneDrive Explorer type, which turns host support off and overrides no default
 * port. Its connector factory returns a NotAvailableConnector for any connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class OneDriveExplorerConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.OneDriveExplorer;

        public override string Name => "OneDrive Explorer";

        public override bool SupportHost => false;
    }

    public class OneDriveExplorerConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

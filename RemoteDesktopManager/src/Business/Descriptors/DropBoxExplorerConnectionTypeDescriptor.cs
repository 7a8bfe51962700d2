/*
 * Describes the Dropbox Explorer type, which turns host support off and overrides no default port.
 * Its connector factory returns a NotAvailableConnector for any connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DropBoxExplorerConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.DropBoxExplorer;

        public override string Name => "Dropbox Explorer";

        public override bool SupportHost => false;
    }

    public class DropBoxExplorerConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

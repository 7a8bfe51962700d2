/*
 * Describes the Wayk Now kind with default port 4489. Its connector descriptor returns a
 * NotAvailableConnector for whatever connection and mode it is given.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class WaykConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Wayk;

        public override string Name => "Wayk Now";

        public override int DefaultPort => 4489;
    }

    public class WaykConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

/*
 * Describes the RD Gateway Console kind with default port 443 and default OS "Windows"; every
 * other setting is inherited. Its connector descriptor returns a NotAvailableConnector for any
 * connection and mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RDGatewayConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.RDGatewayConsole;

        public override string Name => "RD Gateway Console";

        public override int DefaultPort => 443;

        public override string DefaultOS => "Windows";
    }

    public class RDGatewayConsoleConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

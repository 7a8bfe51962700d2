/*
 * Describes the Wayk Den kind with default port 443. Its connector descriptor returns a
 * NotAvailableConnector for whatever connection and mode it is given.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class WaykDenConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.WaykDen;

        public override string Name => "Wayk Den";

        public override int DefaultPort => 443;
    }

    public class WaykDenConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

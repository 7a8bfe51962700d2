/*
 * Describes the Radmin kind with default port 4899 and otherwise inherited settings. Its connector
 * descriptor returns a NotAvailableConnector for whatever connection or mode it is given.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RadminConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Radmin;

        public override string Name => "Radmin";

        public override int DefaultPort => 4899;
    }

    public class RadminConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

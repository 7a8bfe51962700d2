/*
 * Describes the CyberArk Dashboard connection type on default port 443, the standard HTTPS port.
 * Its connector factory ignores the connection and open mode and always returns a
 * NotAvailableConnector built from this descriptor.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CyberArkDashboardConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.CyberArkDashboard;

        public override string Name => "CyberArk Dashboard";

        public override int DefaultPort => 443;
    }

    public class CyberArkDashboardConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

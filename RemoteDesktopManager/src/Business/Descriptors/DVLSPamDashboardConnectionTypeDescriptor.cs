/*
 * Describes the PAM Dashboard type on default port 443, with ping support turned off. The paired
 * factory takes no account of the connection or the open mode and returns a NotAvailableConnector
 * built from itself.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DVLSPamDashboardConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.DVLSPamDashboard;

        public override string Name => "PAM Dashboard";

        public override int DefaultPort => 443;

        public override bool SupportPing => false;
    }

    public class DVLSPamDashboardConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

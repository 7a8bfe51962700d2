/*
 * Describes the CyberArk PSM Server type with default port 3389, the standard Remote Desktop
 * Protocol port. Its connector factory ignores both the connection and the mode and returns a
 * NotAvailableConnector bound to this descriptor.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CyberArkPSMConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.CyberArkPSM;

        public override string Name => "CyberArk PSM Server";

        public override int DefaultPort => 3389;
    }

    public class CyberArkPSMConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

/*
 * Describes the Hyper-V console type with default port 2179 and SupportParentHypervisorHost
 * switched on. Its connector factory returns a NotAvailableConnector for any connection and open
 * mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class HyperVConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.HyperV;

        public override string Name => "Hyper-V";

        public override int DefaultPort => 2179;

        public override bool SupportParentHypervisorHost => true;
    }

    public class HyperVConsoleConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

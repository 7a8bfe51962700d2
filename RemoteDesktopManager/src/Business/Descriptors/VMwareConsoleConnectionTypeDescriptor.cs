/*
 * Describes the VMware Console kind with default port 902 and parent hypervisor host support, like
 * the VMware kind but without a program or arguments. Its connector descriptor returns a
 * NotAvailableConnector for any connection and mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VMwareConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.VMwareConsole;

        public override string Name => "VMware Console";

        public override int DefaultPort => 902;

        public override bool SupportParentHypervisorHost => true;
    }

    public class VMwareConsoleConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

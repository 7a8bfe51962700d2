using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Describes the XenServer Console kind on default port 443 with parent hypervisor host
    /// support. Its connector descriptor returns a NotAvailableConnector for any connection and
    /// mode.
    /// </summary>
    public class XenServerConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.XenServerConsole;

        public override string Name => "XenServer Console";

        public override int DefaultPort => 443;

        public override bool SupportParentHypervisorHost => true;
    }

    public class XenServerConsoleConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

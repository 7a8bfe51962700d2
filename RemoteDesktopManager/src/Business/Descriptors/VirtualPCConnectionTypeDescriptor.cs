/*
 * Describes the Virtual PC kind with "Windows" as its default OS and no override of the default
 * port. Its connector descriptor returns a NotAvailableConnector for any connection and mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VirtualPCConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.VirtualPC;

        public override string Name => "Virtual PC";

        public override string DefaultOS => "Windows";
    }

    public class VirtualPCConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

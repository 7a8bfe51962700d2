/*
 * Defines the Jump Desktop connection type, which overrides only its type and display name. Its
 * factory returns a NotAvailableConnector for every connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class JumpDesktopConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.JumpDesktop;

        public override string Name => "Jump Desktop";
    }

    public class JumpDesktopConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

/*
 * Defines the CyberArk Jump connection type, which overrides only its type and display name. Its
 * connector factory returns a NotAvailableConnector for every connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CyberArkJumpConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.CyberArkJump;

        public override string Name => "CyberArk Jump";
    }

    public class CyberArkJumpConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

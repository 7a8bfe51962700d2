/*
 * Describes the Remote Desktop Gateway type on port 443, with external, open and credential
 * support all turned off. Its connector factory ignores the connection and open mode and returns
 * an EntryConnector built from this descriptor.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class GatewayConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Gateway;

        public override string Name => "Remote Desktop Gateway";

        public override int DefaultPort => 443;

        public override bool SupportExternal => false;

        public override bool SupportOpen => false;

        public override bool SupportCredentials => false;
    }

    public class GatewayConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}

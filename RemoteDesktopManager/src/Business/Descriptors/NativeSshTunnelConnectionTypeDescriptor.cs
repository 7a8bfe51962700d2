/*
 * Describes the SSH Tunnel type on port 22, the standard SSH port, with private-key support turned
 * on. The paired factory returns a TerminalConnector for every connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NativeSshTunnelConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.SSHTunnel;

        public override string Name => "SSH Tunnel";

        public override int DefaultPort => 22;

        public override bool SupportPrivateKey => true;
    }

    public class NativeSshTunnelConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new TerminalConnector(this);
        }
    }
}

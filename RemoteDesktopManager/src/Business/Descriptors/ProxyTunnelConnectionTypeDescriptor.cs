/*
 * Describes the Proxy Tunnel kind with a default port of 1080 and otherwise keeps the base
 * descriptor's settings. Its connector descriptor answers each open request with a
 * NotAvailableConnector and ignores the connection and mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ProxyTunnelConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.ProxyTunnel;

        public override string Name => "Proxy Tunnel";

        public override int DefaultPort => 1080;
    }

    public class ProxyTunnelConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

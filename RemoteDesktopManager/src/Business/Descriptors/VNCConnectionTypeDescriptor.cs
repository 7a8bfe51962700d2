/*
 * Describes VNC connections on default port 5900 with support for embedding and connection
 * overrides. The connector descriptor builds a VncConnector from itself for any connection and
 * mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VNCConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.VNC;

        public override string Name => "VNC";

        public override int DefaultPort => 5900;

        public override bool SupportEmbedded => true;

        public override bool SupportConnectionOverrides => true;
    }

    public class VNCConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new VncConnector(this);
        }
    }
}

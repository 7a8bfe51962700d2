/*
 * Describes the Apple Remote Desktop type, with port 5900 and macOS as its defaults, and marks it
 * as able to open embedded. Its connector descriptor opens every entry with a VncConnector,
 * whatever the open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class AppleRemoteDesktopConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.AppleRemoteDesktop;

        public override string Name => "Apple Remote Desktop";

        public override int DefaultPort => 5900;

        public override bool SupportEmbedded => true;

        public override string DefaultOS => "macOS";
    }

    public class AppleRemoteDesktopConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new VncConnector(this);
        }
    }
}

/*
 * Describes SSH Port Forward on port 22, registered under ConnectionType.Terminal rather than a
 * value of its own, with private-key support on. Its factory returns a TerminalConnector for every
 * connection and mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NativePortForwardConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Terminal;

        public override string Name => "SSH Port Forward";

        public override int DefaultPort => 22;

        public override bool SupportPrivateKey => true;
    }

    public class NativePortForwardConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new TerminalConnector(this);
        }
    }
}

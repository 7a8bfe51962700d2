/*
 * Describes the Telnet type on port 23, the standard Telnet port, with embedded sessions enabled.
 * The paired factory returns a TerminalConnector for any connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NativeTelnetConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Telnet;

        public override string Name => "Telnet";

        public override int DefaultPort => 23;

        public override bool SupportEmbedded => true;
    }

    public class NativeTelnetConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new TerminalConnector(this);
        }
    }
}

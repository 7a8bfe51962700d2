/*
 * Describes the Terminal Console kind, which maps to the TerminalServices connection type, on
 * default port 22. It supports embedding, private keys and session recording. Its connector
 * descriptor builds a TerminalConnector for any connection and mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class TerminalConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.TerminalServices;

        public override string Name => "Terminal Console";

        public override int DefaultPort => 22;

        public override bool SupportEmbedded => true;

        public override bool SupportPrivateKey => true;

        public override bool SupportSessionRecording => true;
    }

    public class TerminalConsoleConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new TerminalConnector(this);
        }
    }
}

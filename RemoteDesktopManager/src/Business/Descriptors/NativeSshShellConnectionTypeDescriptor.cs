/*
 * Describes the SSH Shell type on port 22, with embedded sessions, private keys and session
 * recording enabled and Linux as the default operating system. Its factory returns a
 * TerminalConnector for every connection and open mode, built from this descriptor.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NativeSshShellConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.SSHShell;

        public override string Name => "SSH Shell";

        public override int DefaultPort => 22;

        public override bool SupportEmbedded => true;

        public override bool SupportPrivateKey => true;

        public override bool SupportSessionRecording => true;

        public override string DefaultOS => "Linux";
    }

    public class NativeSshShellConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new TerminalConnector(this);
        }
    }
}

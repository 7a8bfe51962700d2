/*
 * Describes RDP connections on default port 3389 with "Windows" as the default OS. They support
 * embedding, console, logoff, connection overrides, session recording and logon without
 * credentials. The program name is the FreeRDPSandboxed.dll file rather than a command, and
 * opening goes through an RdpConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RDPConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.RDP;

        public override string Name => "Microsoft Remote Desktop (RDP)";

        public override int DefaultPort => 3389;

        public override bool SupportEmbedded => true;

        public override bool SupportConsole => true;

        public override bool SupportLogoff => true;

        public override bool SupportConnectionOverrides => true;

        public override bool SupportSessionRecording => true;

        public override bool SupportNoCredentialLogon => true;

        public override string DefaultOS => "Windows";

        public override string ProgramName => "FreeRDPSandboxed.dll";

        // Its Url holds its host: it has no web address of its own.
        public override string GetUrl(Connection connection) => string.Empty;
    }

    public class RDPConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        /// <summary>
        /// Neither the connection nor the mode is read here; the RdpConnector receives only this
        /// descriptor.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new RdpConnector(this);
        }
    }
}

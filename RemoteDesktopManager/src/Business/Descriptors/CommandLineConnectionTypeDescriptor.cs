/*
 * Describes the Command Line type, which has no host and no credentials; the command to run is the
 * entry's own Cmd.CommandLine, and a CommandLineConnector opens it.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CommandLineConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Cmd;

        public override string Name => "Command Line";

        public override bool SupportHost => false;

        public override bool SupportCredentials => false;

        public override string GetParameter(Connection connection) => connection.Cmd.CommandLine;
    }

    public class CommandLineConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new CommandLineConnector(this);
        }
    }
}

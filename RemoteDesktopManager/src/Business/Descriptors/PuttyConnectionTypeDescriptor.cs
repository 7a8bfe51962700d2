/*
 * Describes SSH sessions opened in the putty program on default port 22, with private key support.
 * The connector descriptor starts them through an ExternalApplicationConnector built from itself.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class PuttyConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Putty;

        public override string Name => "PuTTY";

        public override int DefaultPort => 22;

        public override string ProgramName => "putty";

        public override bool SupportPrivateKey => true;

        /// <summary>
        /// The argument line always starts with -ssh. Next come the port from GetHostPort after -P,
        /// the user name after -l, and the host last; a port of 22 is passed to Quote as the string
        /// "22".
        /// </summary>
        public override string GetArguments(Connection connection) => "-ssh" + Quote(" -P", GetHostPort(connection).ToString()) + Quote(" -l", GetHostUserName(connection)) + Quote(" ", GetHost(connection));
    }

    public class PuttyConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new ExternalApplicationConnector(this);
        }
    }
}

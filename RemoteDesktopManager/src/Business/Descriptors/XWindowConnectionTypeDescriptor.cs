/*
 * Describes X Window sessions run through ssh on default port 22. They are started via an
 * ExternalApplicationConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class XWindowConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.XWindow;

        public override string Name => "X Window";

        public override int DefaultPort => 22;

        public override string ProgramName => "ssh";

        /// <summary>
        /// -X comes first, then the port after -p (lower case, unlike PuTTY's -P), the user name
        /// after -l, and the host last.
        /// </summary>
        public override string GetArguments(Connection connection) => "-X" + Quote(" -p", GetHostPort(connection).ToString()) + Quote(" -l", GetHostUserName(connection)) + Quote(" ", GetHost(connection));
    }

    public class XWindowConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new ExternalApplicationConnector(this);
        }
    }
}

/*
 * Describes PowerShell connections started with the pwsh program on default port 5985, and builds
 * their argument line from the connection's host and user name. The connector descriptor hands
 * every open request to an ExternalApplicationConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class PowerShellConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.PowerShell;

        public override string Name => "PowerShell";

        public override int DefaultPort => 5985;

        public override string ProgramName => "pwsh";

        /// <summary>
        /// With a null or empty host, the only argument is -NoExit. With a host, -NoExit -Command
        /// Enter-PSSession is followed by the -ComputerName piece built from the host, then the
        /// -Credential piece built from the user name, in that order.
        /// </summary>
        public override string GetArguments(Connection connection) => string.IsNullOrEmpty(GetHost(connection)) ? "-NoExit" : "-NoExit -Command Enter-PSSession" + Quote(" -ComputerName", GetHost(connection)) + Quote(" -Credential", GetHostUserName(connection));
    }

    public class PowerShellConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new ExternalApplicationConnector(this);
        }
    }
}

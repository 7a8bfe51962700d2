/*
 * Describes TeamViewer connections on default port 5938, started with the teamviewer program
 * through an ExternalApplicationConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class TeamViewerConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.TeamViewer;

        public override string Name => "TeamViewer";

        public override int DefaultPort => 5938;

        public override string ProgramName => "teamviewer";

        /// <summary>
        /// The host goes after -i with no leading space, and the password from GetHostPassword goes
        /// after --Password. No port or user name is passed.
        /// </summary>
        public override string GetArguments(Connection connection) => Quote("-i", GetHost(connection)) + Quote(" --Password", GetHostPassword(connection));
    }

    public class TeamViewerConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new ExternalApplicationConnector(this);
        }
    }
}

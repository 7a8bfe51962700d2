/*
 * Describes the Citrix ICA type, with default port 1494, which an ExternalApplicationConnector
 * launches as the external program wfica.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CitrixConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Citrix;

        public override string Name => "Citrix (ICA)";

        public override int DefaultPort => 1494;

        public override string ProgramName => "wfica";

        /// <summary>
        /// The only argument is the entry's host, passed through Quote with an empty first value.
        /// </summary>
        public override string GetArguments(Connection connection) => Quote("", GetHost(connection));
    }

    public class CitrixConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new ExternalApplicationConnector(this);
        }
    }
}

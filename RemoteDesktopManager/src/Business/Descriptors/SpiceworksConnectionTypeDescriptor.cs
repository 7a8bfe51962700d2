/*
 * Describes Spiceworks web connections on default port 443; its connector descriptor opens them
 * through a WebConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SpiceworksConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Spiceworks;

        public override string Name => "Spiceworks";

        public override int DefaultPort => 443;

        /// <summary>
        /// Returns the connection's own Url when it is set. A null or empty Url makes BuildUrl
        /// compose an address from the connection with the "https" scheme.
        /// </summary>
        public override string GetUrl(Connection connection) => string.IsNullOrEmpty(connection.Url) ? BuildUrl("https", connection) : connection.Url;
    }

    public class SpiceworksConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}

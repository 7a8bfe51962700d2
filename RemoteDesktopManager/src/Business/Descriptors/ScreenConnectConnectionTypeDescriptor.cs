/*
 * Describes ScreenConnect web connections on default port 443; its connector descriptor opens them
 * through a WebConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ScreenConnectConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.ScreenConnect;

        public override string Name => "ScreenConnect";

        public override int DefaultPort => 443;

        /// <summary>
        /// A Url set on the connection is returned as it is. Only a null or empty Url falls back to
        /// BuildUrl with the "https" scheme.
        /// </summary>
        public override string GetUrl(Connection connection) => string.IsNullOrEmpty(connection.Url) ? BuildUrl("https", connection) : connection.Url;
    }

    public class ScreenConnectConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}

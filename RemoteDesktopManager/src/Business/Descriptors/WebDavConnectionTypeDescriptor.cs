/*
 * Describes WebDAV connections on default port 443; its connector descriptor opens them through a
 * WebConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class WebDavConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.WebDav;

        public override string Name => "WebDAV";

        public override int DefaultPort => 443;

        /// <summary>
        /// The connection's Url is used when it is set. A null or empty Url makes BuildUrl compose
        /// an address from the connection with the "https" scheme.
        /// </summary>
        public override string GetUrl(Connection connection) => string.IsNullOrEmpty(connection.Url) ? BuildUrl("https", connection) : connection.Url;
    }

    public class WebDavConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}

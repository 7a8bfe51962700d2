/*
 * Describes the Citrix Web type on port 443, which a WebConnector opens.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CitrixWebConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.CitrixWeb;

        public override string Name => "Citrix Web";

        public override int DefaultPort => 443;

        /// <summary>
        /// An empty entry URL is replaced by one that BuildUrl makes from the entry with the https
        /// scheme; a URL that is set is used as it is.
        /// </summary>
        public override string GetUrl(Connection connection) => string.IsNullOrEmpty(connection.Url) ? BuildUrl("https", connection) : connection.Url;
    }

    public class CitrixWebConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}

/*
 * Describes Splunk web connections with default port 8000; its connector descriptor opens them
 * through a WebConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SplunkConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Splunk;

        public override string Name => "Splunk";

        public override int DefaultPort => 8000;

        /// <summary>
        /// A non-empty Url is used as it is. Otherwise BuildUrl builds one with the "https" scheme,
        /// even though the default port here is 8000 rather than 443.
        /// </summary>
        public override string GetUrl(Connection connection) => string.IsNullOrEmpty(connection.Url) ? BuildUrl("https", connection) : connection.Url;
    }

    public class SplunkConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}

/*
 * Describes web browser entries, which can be shown embedded and support navigating to an address.
 * They have no host, and opening goes through a WebConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class WebBrowserConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.WebBrowser;

        public override string Name => "Web Browser (http/https)";

        public override bool SupportEmbedded => true;

        public override bool SupportHost => false;

        public override bool SupportNavigateTo => true;

        /// <summary>
        /// A non-empty WebBrowserUrl is returned first; otherwise the base GetUrl decides. The
        /// other web kinds instead fall back to BuildUrl with "https".
        /// </summary>
        public override string GetUrl(Connection connection) => string.IsNullOrEmpty(connection.WebBrowserUrl) ? base.GetUrl(connection) : connection.WebBrowserUrl;
    }

    public class WebBrowserConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}

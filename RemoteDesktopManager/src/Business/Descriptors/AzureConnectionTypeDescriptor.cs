/*
 * Describes the Microsoft Azure type as a web entry on port 443 with no host field, which a
 * WebConnector opens.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class AzureConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Azure;

        public override string Name => "Microsoft Azure";

        public override int DefaultPort => 443;

        public override bool SupportHost => false;

        /// <summary>
        /// The Azure portal address is used only when the entry's URL is empty.
        /// </summary>
        public override string GetUrl(Connection connection) => string.IsNullOrEmpty(connection.Url) ? "https://portal.azure.com" : connection.Url;
    }

    public class AzureConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}

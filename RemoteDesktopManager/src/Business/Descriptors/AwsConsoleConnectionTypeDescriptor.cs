/*
 * Describes the AWS Console type as a web entry on port 443 with no host field, which a
 * WebConnector opens.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class AwsConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.AWS;

        public override string Name => "AWS Console";

        public override int DefaultPort => 443;

        public override bool SupportHost => false;

        /// <summary>
        /// An entry with no URL opens the public AWS console address; a URL set on the entry takes
        /// precedence.
        /// </summary>
        public override string GetUrl(Connection connection) => string.IsNullOrEmpty(connection.Url) ? "https://console.aws.amazon.com" : connection.Url;
    }

    public class AwsConsoleConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}

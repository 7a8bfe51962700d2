/*
 * Describes the Intel AMT type with default port 16993, which builds its URL through BuildUrl with
 * the https scheme. The paired factory returns a WebConnector for every connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class IntelAMTConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.IntelAMT;

        public override string Name => "Intel AMT";

        public override int DefaultPort => 16993;

        public override string GetUrl(Connection connection) => BuildUrl("https", connection);
    }

    public class IntelAMTConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}

/*
 * Describes the Dell iDRAC type on port 443, which builds its URL through BuildUrl with the https
 * scheme. It is paired with a factory that returns a WebConnector for every connection and mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class IDracConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.IDrac;

        public override string Name => "Dell iDRAC";

        public override int DefaultPort => 443;

        public override string GetUrl(Connection connection) => BuildUrl("https", connection);
    }

    public class IDracConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}

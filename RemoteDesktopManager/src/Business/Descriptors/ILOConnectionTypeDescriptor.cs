/*
 * Describes the HP iLO type on port 443, which builds its URL through BuildUrl with the https
 * scheme. It is paired with a factory that returns a WebConnector for every connection and mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ILOConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.ILO;

        public override string Name => "HP iLO";

        public override int DefaultPort => 443;

        public override string GetUrl(Connection connection) => BuildUrl("https", connection);
    }

    public class ILOConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}

/*
 * Describes the LogMeIn type on default port 443, the standard HTTPS port. Its connector factory
 * returns a NotAvailableConnector for any connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class LogMeInConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.LogMeIn;

        public override string Name => "LogMeIn";

        public override int DefaultPort => 443;
    }

    public class LogMeInConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

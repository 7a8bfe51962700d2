/*
 * Describes the Database type with default port 1433, the standard Microsoft SQL Server port. The
 * paired factory returns a NotAvailableConnector for every connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DatabaseConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Database;

        public override string Name => "Database";

        public override int DefaultPort => 1433;
    }

    public class DatabaseConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

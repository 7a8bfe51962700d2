/*
 * Describes the Active Directory Console entry type, with LDAP's port 389 and Windows as its
 * defaults; its connector descriptor returns a NotAvailableConnector for every entry and open
 * mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ActiveDirectoryConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.ActiveDirectoryConsole;

        public override string Name => "Active Directory Console";

        public override int DefaultPort => 389;

        public override string DefaultOS => "Windows";
    }

    public class ActiveDirectoryConsoleConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Describes the Windows Virtual PC kind with "Windows" as its default OS and no override of
    /// the default port. Its connector descriptor returns a NotAvailableConnector for any
    /// connection and mode.
    /// </summary>
    public class WindowsVirtualPCConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.WindowsVirtualPC;

        public override string Name => "Windows Virtual PC";

        public override string DefaultOS => "Windows";
    }

    public class WindowsVirtualPCConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

/*
 * Describes the iTerm type on port 22, the standard SSH port, with macOS as its default operating
 * system. Its factory returns a NotAvailableConnector for any connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ITermConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.ITerm;

        public override string Name => "iTerm";

        public override int DefaultPort => 22;

        public override string DefaultOS => "macOS";
    }

    public class ITermConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

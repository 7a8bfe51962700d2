/*
 * Describes the TFTP type on port 69, the standard TFTP port. Its connector factory returns a
 * NotAvailableConnector for every connection and open mode, built from this descriptor.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NativeTftpConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Tftp;

        public override string Name => "TFTP";

        public override int DefaultPort => 69;
    }

    public class NativeTftpConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}

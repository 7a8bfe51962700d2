/*
 * Describes native FTP on port 21, which builds its URL with the ftp scheme. It shares
 * ConnectionType.FTP with the external FTP descriptor but leaves SubType unchanged. Its factory
 * returns a WebConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NativeFtpConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.FTP;

        public override string Name => "FTP (native)";

        public override int DefaultPort => 21;

        public override string GetUrl(Connection connection) => BuildUrl("ftp", connection);
    }

    public class NativeFtpConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}

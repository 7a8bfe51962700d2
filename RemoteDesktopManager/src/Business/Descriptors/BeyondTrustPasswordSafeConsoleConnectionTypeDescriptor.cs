/*
 * Describes the BeyondTrust Password Safe Console type on port 443 with ping turned off. It opens
 * with the same PasswordSafeConnector as the Password Safe type and differs from it only in
 * ConnectionType and name.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class BeyondTrustPasswordSafeConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.BeyondTrustPasswordSafeConsole;

        public override string Name => "BeyondTrust Password Safe Console";

        public override int DefaultPort => 443;

        public override bool SupportPing => false;
    }

    public class BeyondTrustPasswordSafeConsoleConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new PasswordSafeConnector(this);
        }
    }
}

/*
 * Describes the BeyondTrust Password Safe type on port 443 with ping turned off; its connector
 * descriptor opens every entry with a PasswordSafeConnector, whatever the open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class BeyondTrustPasswordSafeConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.PSPasswordManager;

        public override string Name => "BeyondTrust Password Safe";

        public override int DefaultPort => 443;

        public override bool SupportPing => false;
    }

    public class BeyondTrustPasswordSafeConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new PasswordSafeConnector(this);
        }
    }
}

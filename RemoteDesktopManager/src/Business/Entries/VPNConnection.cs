/*
 * Holds how an entry brings up a VPN, gateway or tunnel before its session. This covers which
 * application and profile to use, the credentials, reuse of an existing session or gateway, how
 * being online is detected and waited for, and when and how the link is closed. Clone makes a deep
 * copy by writing the object to a string with SerializationManager and reading it back as a new
 * VPNConnection.
 */
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The VPN (or gateway, or tunnel) an entry opens before its session.</summary>
    public class VPNConnection
    {
        public bool Enabled { get; set; }

        public VPNMode Mode { get; set; }

        public VPNApplication Application { get; set; }

        public string ApplicationSubType { get; set; }

        public string VPNName { get; set; }

        public string VPNGroupName { get; set; }

        public string VPNCredentialConnectionID { get; set; }

        public string PrivateVaultSearchString { get; set; }

        public string Phonebook { get; set; }

        public PhonebookTypeList PhoneBookType { get; set; }

        public bool UseUnifiedVPN { get; set; }

        public string ExistingSessionID { get; set; }

        public int ExistingSessionWaitTime { get; set; }

        public string ExistingGatewayID { get; set; }

        public string DaldevelGatewayID { get; set; }

        public string VPNLinkLinuxID { get; set; }

        public bool UseDynamicPort { get; set; }

        public DefaultBoolean ForceLocalhostWithDynamicPort { get; set; }

        public string DetectNetworkAdapterName { get; set; }

        public DefaultBoolean EnableAutoDetectIsOnlineVPN { get; set; }

        public string PingCustomHost { get; set; }

        public int PingCustomPort { get; set; }

        public VPNConnectionWaitType VPNConnectionWaitType { get; set; }

        public string WaitVPNCustomMessage { get; set; }

        public VPNCloseMode CloseMode { get; set; }

        public bool AutoClose { get; set; }

        /// <summary>Minutes after which an open VPN is closed.</summary>
        public int CloseConnectionAfterTime { get; set; }

        public bool GoOfflineOnConnect { get; set; }

        public bool GoOnlineOnDisconnect { get; set; }

        public int GoOnlineOnDisconnectDelay { get; set; }

        /// <summary>A deep copy (through the XML serializer).</summary>
        public VPNConnection Clone()
        {
            // The round trip copies only what the serializer writes; every member here is a public
            // read-write property. The cast is needed because the result comes back typed by the
            // Type argument, not statically. Each call serializes and parses the whole object.
            return (VPNConnection)SerializationManager.LoadObjectFromString(SerializationManager.SaveObjectToString(this), typeof(VPNConnection));
        }
    }
}

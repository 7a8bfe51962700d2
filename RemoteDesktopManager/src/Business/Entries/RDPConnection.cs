/*
 * Holds the Remote Desktop settings of an entry: credentials, server naming and load balancing,
 * authentication, network detection, display and monitors, audio, video and device redirection,
 * reconnection, RemoteApp, Remote Desktop Gateway, and identifiers for Hyper-V, Azure and
 * workspace hosts. The entry and gateway passwords are kept clear in memory and left out of XML
 * and JSON, which store SafePassword and SafeGatewayPassword through EntrySecret instead.
 * UserNameFull is computed on each read and never stored. For example, Domain CORP with UserName
 * alice gives CORP\alice. A name that already holds a backslash or an @ is returned unchanged, and
 * so is any name when either part is empty.
 */
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Kernel;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The Remote Desktop settings of an entry (what an .rdp file holds and more).</summary>
    public class RDPConnection
    {
        public RDPType RDPType { get; set; }

        public string UserName { get; set; }

        public string Domain { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string Password { get; set; }

        /// <summary>
        /// Serializers read and write this property in place of Password. Reading it protects the
        /// current Password; assigning it unprotects the stored text into Password.
        /// </summary>
        public string SafePassword
        {
            get => EntrySecret.Protect(Password);
            set => Password = EntrySecret.Unprotect(value);
        }

        /// <summary>The user name with its domain ("DOMAIN\\user") when a domain is set.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string UserNameFull => string.IsNullOrEmpty(Domain) || string.IsNullOrEmpty(UserName) || UserName.Contains("\\") || UserName.Contains("@") ? UserName : Domain + "\\" + UserName;

        public string AlternateFullAddress { get; set; }

        public string UserSpecifiedServerName { get; set; }

        public bool UseRedirectionServerName { get; set; }

        public string LoadBalanceInfo { get; set; }

        public string PreconnectionBlob { get; set; }

        public string KDCProxyName { get; set; }

        public bool RDGIsKDCProxy { get; set; }

        public bool NetworkLevelAuthentication { get; set; }

        public bool PromptForCredsOnClient { get; set; }

        public bool PromptCredentialOnce { get; set; }

        /// <summary>
        /// Compression, BandWidthAutoDetect and NetworkAutoDetect start true on a new instance; a
        /// deserialized value replaces the default.
        /// </summary>
        public bool Compression { get; set; } = true;

        public bool BandWidthAutoDetect { get; set; } = true;

        public bool NetworkAutoDetect { get; set; } = true;

        public RDPNetworkConnectionType ConnectionType { get; set; }

        /// <summary>
        /// BarPinned also starts true on a new instance.
        /// </summary>
        public bool BarPinned { get; set; } = true;

        public bool MultiMonitors { get; set; }

        public string SelectedMonitors { get; set; }

        public bool AudioCaptureRedirectionMode { get; set; }

        public RDPAudioQualityMode AudioQualityMode { get; set; }

        public RDPVideoPlaybackMode VideoPlaybackMode { get; set; }

        public bool RedirectCameras { get; set; }

        /// <summary>
        /// Starts as an empty array, not null, so it can be enumerated on a new instance.
        /// </summary>
        public string[] RedirectedDrives { get; set; } = new string[0];

        public RDPScreenSizingMode ScreenSizingMode { get; set; }

        public int CustomWidth { get; set; }

        public int CustomHeight { get; set; }

        public string Winposstr { get; set; }

        public int AutoReconnectionAttempts { get; set; }

        public int MaxReconnectAttempts { get; set; }

        public bool RemoteApp { get; set; }

        public string RemoteApplicationProgram { get; set; }

        public string RemoteApplicationCmdLine { get; set; }

        public string GatewayHostname { get; set; }

        public RDPGatewayUsageMethod GatewayUsageMethod { get; set; }

        public RDPGatewayProfileUsageMethod GatewayProfileUsageMethod { get; set; }

        public RDPGatewayCredentialsSource GatewayCredentialsSource { get; set; }

        public string GatewayCredentialConnectionID { get; set; }

        public string GatewayPersonalConnectionID { get; set; }

        public string GatewayPrivateVaultSearchString { get; set; }

        public string GatewayUserName { get; set; }

        public string GatewayDomain { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string GatewayPassword { get; set; }

        /// <summary>
        /// Stored form of GatewayPassword, which the XML and JSON serializers skip. Reading it
        /// protects the current value; assigning it unprotects into GatewayPassword.
        /// </summary>
        public string SafeGatewayPassword
        {
            get => EntrySecret.Protect(GatewayPassword);
            set => GatewayPassword = EntrySecret.Unprotect(value);
        }

        public string GatewayAccessToken { get; set; }

        public bool PingForGateway { get; set; }

        public string HyperVInstanceID { get; set; }

        public int AzureInstanceID { get; set; }

        public string AzureRoleName { get; set; }

        public string AzureGeography { get; set; }

        public bool IsAzureADHost { get; set; }

        public string WorkspaceId { get; set; }

        public string HostPoolId { get; set; }

        public string HostPoolArmPath { get; set; }

        public string ResourceProvider { get; set; }

        public string DiagnosticServiceUrl { get; set; }

        public string HubDiscoveryGeoUrl { get; set; }
    }
}

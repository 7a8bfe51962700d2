/*
 * Maps an SSH tunnel connection between this typed entry and the generic AssetEntry form, whose
 * settings are a flat list of AssetProperty items identified by string keys. The AssetEntry
 * constructor walks that list and copies each recognised key into a typed property. ToAsset goes
 * the other way: it calls base.ToAsset, then attaches credentials, an embedded port-forward entry
 * and one single-value property per setting. The same key strings appear in the constructor switch
 * and in the ToAsset property list, so a setting only survives a round trip if its key matches in
 * both places. Separate overrides handle the description text and the encryption and decryption of
 * the credential.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Entries.Property;
using Daldevel.Hub.Interoperability.Entities.Instances;
using Newtonsoft.Json;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    /// <summary>
    /// The default constructor reads this key back through reflection to set EntryDefinitionKey, so
    /// changing it here changes the key that new entries carry.
    /// </summary>
    [EntryDefinitionKey(EntryDefinitionKey = "!SshTunnel")]
    public class SSHTunnelEntry : HubEntry
    {
        #region Properties

        /// <summary>
        /// Starts as an empty string rather than null, so UpdateDescription on a fresh entry still
        /// has a host part; with port 2222 it would give ":2222".
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Host")]
        public string Host { get; set; } = "";

        /// <summary>
        /// Created up front so ToAsset can call ToEmbeddedEntry on an entry that never had a port
        /// forward loaded. The asset constructor replaces it only when a "!PortForward" property is
        /// present.
        /// </summary>
        public PropPortForward PortForward { get; set; } = new PropPortForward();

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Used for new entries. This is the only constructor in this class that sets
        /// EntryDefinitionKey, taking it from the class attribute ("!SshTunnel").
        /// </summary>
        public SSHTunnelEntry()
        {
            this.EntryDefinitionKey = this.GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        public SSHTunnelEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
        }

        /// <summary>
        /// The base constructor fills the common fields, then the protocol settings are copied from
        /// assetEntry.Properties. A setting whose key is absent keeps its initial value: null for
        /// strings other than Host, and false or 0 otherwise.
        /// </summary>
        public SSHTunnelEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // All is used as a loop here. The lambda always returns true, so All never stops early
            // and every property is visited.
            assetEntry.Properties.All(p =>
            {
                // Keys not listed are skipped silently, and if a key appears twice the later
                // property overwrites the earlier one.
                switch (p.PropertyDefinitionKey)
                {
                    case "!Host":
                        // Each case reads only the first value of its typed array, and First
                        // throws InvalidOperationException when that array is empty.
                        this.Host = p.StringValues.First();
                        break;

                    case "!HostPort":
                        this.HostPort = p.IntegerValues.First();
                        break;

                    case "!AlwaysAskForPas":
                        this.AlwaysAskForPassword = p.BooleanValues.First();
                        break;

                    case "!PortForward":
                        // Rebuilds the port forward from the first entry of the property, the
                        // counterpart of the embedded object that ToAsset writes under the same
                        // key.
                        this.PortForward = new PropPortForward(p.Entries.First());
                        break;

                    case "!PKData":
                        this.PrivateKeyData = p.StringValues.First();
                        break;

                    case "!PKPP":
                        this.PrivateKeyPassPhrase = p.StringValues.First();
                        break;

                    case "!PKPromptForPP":
                        this.PrivateKeyPromptForPassPhrase = p.BooleanValues.First();
                        break;

                    case "!PKType":
                        this.PrivateKeyType = p.IntegerValues.First();
                        break;

                    case "!AllowAgentForwa":
                        this.AllowAgentForwa = p.BooleanValues.First();
                        break;

                    case "!AlwaysAcceptFin":
                        this.AlwaysAcceptFin = p.IntegerValues.First();
                        break;

                    case "!DcAction":
                        this.DcAction = p.IntegerValues.First();
                        break;

                    case "!GssApiAuthentic":
                        this.GssApiAuthentic = p.BooleanValues.First();
                        break;

                    case "!EnableLogging":
                        this.EnableLogging = p.BooleanValues.First();
                        break;

                    case "!EnableTCPKeepal":
                        this.EnableTCPKeepal = p.BooleanValues.First();
                        break;

                    case "!HideOnCon":
                        this.HideOnCon = p.BooleanValues.First();
                        break;

                    case "!InternetProtoco":
                        this.InternetProtoco = p.IntegerValues.First();
                        break;

                    case "!TCPKeepaliveInt":
                        this.TCPKeepaliveInt = p.IntegerValues.First();
                        break;

                    case "!LogPath":
                        this.LogPath = p.StringValues.First();
                        break;

                    case "!NoShell":
                        this.NoShell = p.BooleanValues.First();
                        break;

                    case "!ReconnectDelay":
                        this.ReconnectDelay = p.IntegerValues.First();
                        break;

                    case "!ShowLogs":
                        this.ShowLogs = p.BooleanValues.First();
                        break;

                    case "!TryAgent":
                        this.TryAgent = p.BooleanValues.First();
                        break;

                    case "!Verbose":
                        this.Verbose = p.BooleanValues.First();
                        break;
                }
                return true;
            });
        }

        #endregion Constructors

        #region Protocol Properties

        /// <summary>
        /// These start at their type defaults, so the strings are null until set, and ToAsset
        /// writes them as they are. For example, a never-set PrivateKeyData goes out as a
        /// one-element array holding null.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!HostPort")]
        public long HostPort { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!AlwaysAskForPas")]
        public bool AlwaysAskForPassword { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!PKData")]
        public string PrivateKeyData { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!PKPP")]
        public string PrivateKeyPassPhrase { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!PKPromptForPP")]
        public bool PrivateKeyPromptForPassPhrase { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!PKType")]
        public long PrivateKeyType { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!AllowAgentForwa")]
        public bool AllowAgentForwa { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!AlwaysAcceptFin")]
        public long AlwaysAcceptFin { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!DcAction")]
        public long DcAction { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!GssApiAuthentic")]
        public bool GssApiAuthentic { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!EnableLogging")]
        public bool EnableLogging { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!EnableTCPKeepal")]
        public bool EnableTCPKeepal { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!HideOnCon")]
        public bool HideOnCon { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!InternetProtoco")]
        public long InternetProtoco { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!TCPKeepaliveInt")]
        public long TCPKeepaliveInt { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!LogPath")]
        public string LogPath { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!NoShell")]
        public bool NoShell { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ReconnectDelay")]
        public long ReconnectDelay { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ShowLogs")]
        public bool ShowLogs { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!TryAgent")]
        public bool TryAgent { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Verbose")]
        public bool Verbose { get; set; }

        #endregion Protocol Properties

        #region Methods

        /// <summary>
        /// Returns a fixed display name, distinct from the "!SshTunnel" definition key.
        /// </summary>
        public override string GetEntryTypeName()
        {
            return "SSH Tunnel";
        }

        /// <summary>
        /// Every setting read by the asset constructor is written back, including the port forward
        /// and the private key settings.
        /// </summary>
        public override AssetEntry ToAsset()
        {
            // The base entry is built first, and the steps below then assign its Credentials and
            // Properties. Anything base.ToAsset put in those two members is therefore replaced.
            var assetEntry = base.ToAsset();

            // Copies username, password, domain and password quality into a new AssetCredentials,
            // replacing any credentials from the base entry.
            assetEntry.Credentials = new AssetCredentials
            {
                Username = this.Credential.Username,
                Password = this.Credential.Password,
                Domain = this.Credential.Domain,
                PasswordQuality = this.Credential.PasswordQuality
            };

            // A non-empty SourceCredentialID marks the credential as coming from another entry,
            // which is referenced by ID alone. Guid.Empty leaves the values copied above as the
            // whole credential.
            if (this.Credential.SourceCredentialID != Guid.Empty)
            {
                assetEntry.Credentials.Source = AssetCredentialsSource.External;
                assetEntry.Credentials.SourceEntry = new AssetEntrySummary {ID = this.Credential.SourceCredentialID};
            }

            // The port forward is sent embedded rather than as a reference, holding whatever
            // ToEmbeddedEntry returns for the current PortForward.
            var portForwardObject = new AssetEmbeddedOrReferencedEntry
            {
                EmbeddedEntry = this.PortForward.ToEmbeddedEntry()
            };

            // Each setting goes out as one property with a one-element value array, under the same
            // key the constructor switch reads. The type argument combines a base type such as
            // Integer, String or Boolean with markers like Password, Extended or Flags.
            var ConnectionProperties = new List<AssetProperty>
            {
                new AssetProperty("!Host", AssetPropertyType.String, new []{this.Host}),
                new AssetProperty("!HostPort", AssetPropertyType.Integer | AssetPropertyType.Extended, new [] {this.HostPort}),
                new AssetProperty("!AlwaysAskForPas", AssetPropertyType.Boolean, new []{this.AlwaysAskForPassword}),
                new AssetProperty("!PortForward", new [] {portForwardObject}),
                new AssetProperty("!PKData", AssetPropertyType.String, new []{this.PrivateKeyData}),
                new AssetProperty("!PKPP", AssetPropertyType.String | AssetPropertyType.Password, new []{this.PrivateKeyPassPhrase}),
                new AssetProperty("!PKPromptForPP", AssetPropertyType.Boolean, new []{this.PrivateKeyPromptForPassPhrase}),
                new AssetProperty("!PKType", AssetPropertyType.Integer | AssetPropertyType.Flags, new [] {this.PrivateKeyType}),
                new AssetProperty("!AllowAgentForwa", AssetPropertyType.Boolean, new []{this.AllowAgentForwa}),
                new AssetProperty("!AlwaysAcceptFin", AssetPropertyType.Integer, new [] {this.AlwaysAcceptFin}),
                new AssetProperty("!DcAction", AssetPropertyType.Integer, new [] {this.DcAction}),
                new AssetProperty("!GssApiAuthentic", AssetPropertyType.Boolean, new []{this.GssApiAuthentic}),
                new AssetProperty("!EnableLogging", AssetPropertyType.Boolean, new []{this.EnableLogging}),
                new AssetProperty("!EnableTCPKeepal", AssetPropertyType.Boolean, new []{this.EnableTCPKeepal}),
                new AssetProperty("!HideOnCon", AssetPropertyType.Boolean, new []{this.HideOnCon}),
                new AssetProperty("!InternetProtoco", AssetPropertyType.Integer, new [] {this.InternetProtoco}),
                new AssetProperty("!TCPKeepaliveInt", AssetPropertyType.Integer, new [] {this.TCPKeepaliveInt}),
                new AssetProperty("!LogPath", AssetPropertyType.String, new []{this.LogPath}),
                new AssetProperty("!NoShell", AssetPropertyType.Boolean, new []{this.NoShell}),
                new AssetProperty("!ReconnectDelay", AssetPropertyType.Integer, new [] {this.ReconnectDelay}),
                new AssetProperty("!ShowLogs", AssetPropertyType.Boolean, new []{this.ShowLogs}),
                new AssetProperty("!TryAgent", AssetPropertyType.Boolean, new []{this.TryAgent}),
                new AssetProperty("!Verbose", AssetPropertyType.Boolean, new []{this.Verbose}),

            };

            // This array replaces the Properties set by base.ToAsset rather than adding to it.
            assetEntry.Properties = ConnectionProperties.ToArray();
            return assetEntry;
        }

        public override string UpdateDescription()
        {
            // Assigns the text to Description and returns it. The port is appended only when it is
            // neither 22 nor 0: Host "srv" with port 22 gives "srv", and with port 2200 gives
            // "srv:2200".
            return this.Description = this.Host + (this.HostPort != 22 && this.HostPort != 0 ? $":{this.HostPort}" : "");
        }

        /// <summary>
        /// Delegates to the credential with the given instance; Decrypt below does the reverse with
        /// the same kind of call.
        /// </summary>
        public override void Encrypt(HubInstance instance)
        {
            this.Credential.Encrypt(instance);
        }

        public override void Decrypt(HubInstance instance)
        {
            this.Credential.Decrypt(instance);
        }
        #endregion Methods
    }
}

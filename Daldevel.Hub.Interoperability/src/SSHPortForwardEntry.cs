/*
 * Converts an SSH port-forward entry between typed properties and the generic AssetEntry record,
 * which stores values as arrays under string keys. The AssetEntry constructor walks the stored
 * properties and assigns each known key to its property, and ToAsset writes the same keys back
 * with their type flags. Because of this, the attribute, the switch case and the ToAsset line for
 * a key must all use the same string. Port forwards are nested records that PropPortForward builds
 * and serializes. UpdateDescription derives the display text from host and port, and Encrypt and
 * Decrypt act only on the inherited Credential.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Cryptography;
using Daldevel.Hub.Interoperability.Entities.Entries.Property;
using Daldevel.Hub.Interoperability.Entities.Instances;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    /// <summary>
    /// The parameterless constructor reads this key by reflection to set EntryDefinitionKey, so it
    /// must stay in sync with the stored records that use it.
    /// </summary>
    [EntryDefinitionKey(EntryDefinitionKey = "!SshPortForward")]
    public class SSHPortForwardEntry : HubEntry
    {
        /// <summary>
        /// Host defaults to "" so the description never starts with a null host.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Host")]
        public string Host { get; set; } = "";

        /// <summary>
        /// The port is held as a long because the constructor reads it from IntegerValues, and
        /// ToAsset writes it back in a long array.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!HostPort")]
        public long HostPort { get; set; }

        /// <summary>
        /// The key is matched exactly as written here, both in the constructor switch and in
        /// ToAsset.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!AlwaysAskForPas")]
        public bool AlwaysAskForPassword { get; set; }

        /// <summary>
        /// This list has no PropertyDefinitionKey attribute. Its key "!PortForwards" appears only
        /// as a literal in the constructor and in ToAsset. The empty default lets ToAsset project
        /// the list without a null check, unless a caller assigns null.
        /// </summary>
        public List<PropPortForward> PortForwards { get; set; } = new List<PropPortForward>();

        /// <summary>
        /// This has no default, so it is null until it is read or set. ToAsset then writes a
        /// one-element array that holds null.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!PKData")]
        public string PrivateKeyData { get; set; }

        /// <summary>
        /// ToAsset writes this value with the Masked flag, while the other string properties except
        /// Host's port are written as plain String.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!PKPP")]
        public string PrivateKeyPassPhrase { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!PKPromptForPP")]
        public bool PrivateKeyPromptForPassPhrase { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!PKType")]
        public long PrivateKeyType { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!InternetProtoco")]
        public long InternetProtoco { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!DcAction")]
        public long TerminalDisconnectAction { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!ReconnectDelay")]
        public long ReconnectDelay { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!EnableLogging")]
        public bool EnableLogging { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!LogPath")]
        public string LogPath { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Verbose")]
        public bool Verbose { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!ShowLogs")]
        public bool ShowLogs { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!HideOnCon")]
        public bool HideOnCon { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!GssApiAuth")]
        public bool GssApiAuth { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!TCPKeepaliveInt")]
        public long TCPKeepaliveInt { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!EnableTCPKeepal")]
        public bool EnableTCPKeepal { get; set; }

        /// <summary>
        /// This is a long, not a bool, and it goes through IntegerValues and the Integer flag on
        /// both paths.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!AlwaysAcceptFin")]
        public long AlwaysAcceptFin { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!TryAgent")]
        public bool TryAgent { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!AllowAgentForwa")]
        public bool AllowAgentForwa { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!NoShell")]
        public bool NoShell { get; set; }

        /// <summary>
        /// Used for a new entry. Every property keeps its initializer or type default.
        /// </summary>
        public SSHPortForwardEntry() : base()
        {
            // If no EntryDefinitionKeyAttribute is found for the runtime type, GetCustomAttribute
            // returns null and this access throws.
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        /// <summary>
        /// Only the base reads the summary, so every property here keeps its default.
        /// </summary>
        public SSHPortForwardEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {

        }

        /// <summary>
        /// Builds the entry from a stored record. The lambda always returns true, so all properties
        /// are visited and unknown keys are ignored. Scalar cases take the first value, and First
        /// throws on an empty array.
        /// </summary>
        public SSHPortForwardEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // Each case only assigns a value. If a key appears twice, the later property
            // overwrites the earlier one, except that "!PortForwards" replaces the whole list.
            assetEntry.Properties.All((AssetProperty p) =>
            {
                switch (p.PropertyDefinitionKey)
                {
                    case "!Host":
                        Host = p.StringValues.First();
                        break;

                    case "!HostPort":
                        // ToAsset also flags this property as String, but only the integer array
                        // is read back.
                        HostPort = p.IntegerValues.First();
                        break;

                    // The key read here is "!AlwaysAskForPas", the same string ToAsset writes for
                    // this flag.
                    case "!AlwaysAskForPas":
                        AlwaysAskForPassword = p.BooleanValues.First();
                        break;

                    // Port forwards are stored as embedded entries rather than values. Each one is
                    // rebuilt by PropPortForward, and the list read here replaces the default
                    // empty list.
                    case "!PortForwards":
                        // Forwards keep the order of p.Entries, which is the order ToAsset wrote
                        // them.
                        PortForwards = p.Entries.Select(pf => new PropPortForward(pf)).ToList();
                        break;

                    case "!PKData":
                        PrivateKeyData = p.StringValues.First();
                        break;

                    case "!PKPP":
                        PrivateKeyPassPhrase = p.StringValues.First();
                        break;

                    case "!PKPromptForPP":
                        PrivateKeyPromptForPassPhrase = p.BooleanValues.First();
                        break;

                    case "!PKType":
                        PrivateKeyType = p.IntegerValues.First();
                        break;

                    case "!InternetProtoco":
                        InternetProtoco = p.IntegerValues.First();
                        break;

                    case "!DcAction":
                        TerminalDisconnectAction = p.IntegerValues.First();
                        break;

                    case "!ReconnectDelay":
                        ReconnectDelay = p.IntegerValues.First();
                        break;

                    case "!EnableLogging":
                        EnableLogging = p.BooleanValues.First();
                        break;

                    case "!LogPath":
                        LogPath = p.StringValues.First();
                        break;

                    case "!Verbose":
                        Verbose = p.BooleanValues.First();
                        break;

                    case "!ShowLogs":
                        ShowLogs = p.BooleanValues.First();
                        break;

                    case "!HideOnCon":
                        HideOnCon = p.BooleanValues.First();
                        break;

                    case "!GssApiAuth":
                        GssApiAuth = p.BooleanValues.First();
                        break;

                    case "!TCPKeepaliveInt":
                        TCPKeepaliveInt = p.IntegerValues.First();
                        break;

                    case "!EnableTCPKeepal":
                        EnableTCPKeepal = p.BooleanValues.First();
                        break;

                    case "!AlwaysAcceptFin":
                        AlwaysAcceptFin = p.IntegerValues.First();
                        break;

                    case "!TryAgent":
                        TryAgent = p.BooleanValues.First();
                        break;

                    case "!AllowAgentForwa":
                        AllowAgentForwa = p.BooleanValues.First();
                        break;

                    case "!NoShell":
                        NoShell = p.BooleanValues.First();
                        break;
                }

                return true;
            });
        }

        /// <summary>
        /// This is the fixed display name for the entry type, and it does not depend on any
        /// property value.
        /// </summary>
        public override string GetEntryTypeName()
        {
            return "SSH Port Forward";
        }

        /// <summary>
        /// Writes the credentials and every property read by the constructor.
        /// </summary>
        public override AssetEntry ToAsset()
        {
            // The base supplies the common fields. Its Credentials and Properties are both
            // overwritten below.
            var asset = base.ToAsset();

            // Credentials are copied field by field into a new object, which replaces whatever the
            // base produced.
            asset.Credentials = new AssetCredentials()
            {
                Username = Credential.Username,
                Password = Credential.Password,
                Domain = Credential.Domain,
                PasswordQuality = Credential.PasswordQuality
            };

            // A non-empty source ID links the credentials to another entry by ID only. With
            // Guid.Empty, no source is set.
            if (Credential.SourceCredentialID != Guid.Empty)
            {
                asset.Credentials.Source = AssetCredentialsSource.LinkedCredentials;
                // The summary is given only the ID, so the linked entry is identified by that
                // value alone.
                AssetEntrySummary entry = new AssetEntrySummary() { ID = Credential.SourceCredentialID };
                asset.Credentials.SourceEntry = entry;
            }

            // Each forward is wrapped as an embedded entry, not a reference, so its data travels
            // inside this record.
            var portForwardsEntry = PortForwards.Select((PropPortForward portForward) =>
            {
                // ToEmbeddedEntry is called once per forward, in list order. That order matches
                // how the constructor rebuilds the list.
                return new AssetEmbeddedOrReferencedEntry()
                {
                    EmbeddedEntry = portForward.ToEmbeddedEntry()
                };
            }).ToList();

            // Each value goes in a one-element array, which matches the constructor's First()
            // reads. For HostPort, the String, Regular and Integer flags are combined, while the
            // reader uses only IntegerValues.
            var propertyList = new List<AssetProperty>()
            {
                new AssetProperty("!Host", AssetPropertyType.String, new string[] { Host }),
                new AssetProperty("!HostPort", AssetPropertyType.String | AssetPropertyType.Regular | AssetPropertyType.Integer, new long[] { HostPort }),
                new AssetProperty("!AlwaysAskForPas", AssetPropertyType.Boolean, new bool[] { AlwaysAskForPassword }),
                new AssetProperty("!PortForwards", portForwardsEntry.ToArray()),
                new AssetProperty("!PKData", AssetPropertyType.String, new string[] { PrivateKeyData }),
                new AssetProperty("!PKPP", AssetPropertyType.String | AssetPropertyType.Masked, new string[] { PrivateKeyPassPhrase }),
                new AssetProperty("!PKPromptForPP", AssetPropertyType.Boolean, new bool[] { PrivateKeyPromptForPassPhrase }),
                new AssetProperty("!PKType", AssetPropertyType.Integer, new long[] { PrivateKeyType }),
                new AssetProperty("!InternetProtoco", AssetPropertyType.Integer, new long[] { InternetProtoco }),
                new AssetProperty("!DcAction", AssetPropertyType.Integer, new long[] { TerminalDisconnectAction }),
                new AssetProperty("!ReconnectDelay", AssetPropertyType.Integer, new long[] { ReconnectDelay }),
                new AssetProperty("!EnableLogging", AssetPropertyType.Boolean, new bool[] { EnableLogging }),
                new AssetProperty("!LogPath", AssetPropertyType.String, new string[] { LogPath }),
                new AssetProperty("!Verbose", AssetPropertyType.Boolean, new bool[] { Verbose }),
                new AssetProperty("!ShowLogs", AssetPropertyType.Boolean, new bool[] { ShowLogs }),
                new AssetProperty("!HideOnCon", AssetPropertyType.Boolean, new bool[] { HideOnCon }),
                new AssetProperty("!GssApiAuth", AssetPropertyType.Boolean, new bool[] { GssApiAuth }),
                new AssetProperty("!TCPKeepaliveInt", AssetPropertyType.Integer, new long[] { TCPKeepaliveInt }),
                new AssetProperty("!EnableTCPKeepal", AssetPropertyType.Boolean, new bool[] { EnableTCPKeepal }),
                new AssetProperty("!AlwaysAcceptFin", AssetPropertyType.Integer, new long[] { AlwaysAcceptFin }),
                new AssetProperty("!TryAgent", AssetPropertyType.Boolean, new bool[] { TryAgent }),
                new AssetProperty("!AllowAgentForwa", AssetPropertyType.Boolean, new bool[] { AllowAgentForwa }),
                new AssetProperty("!NoShell", AssetPropertyType.Boolean, new bool[] { NoShell })
            };
            // This replaces any properties that base.ToAsset set, so every key this entry needs
            // must be in the list above.
            asset.Properties = propertyList.ToArray();

            return asset;
        }

        /// <summary>
        /// The port is shown only when it is neither 22 nor 0. For example, "srv" with 22 gives
        /// "srv", and with 2222 gives "srv:2222".
        /// </summary>
        public override string UpdateDescription()
        {
            // C# concatenation treats a null Host as empty. So if Host is set to null with port
            // 2222, the result is ":2222", and with port 22 it is "". A negative port is not 22 or
            // 0, so it is shown, for example "srv:-1".
            return Description = Host + (HostPort != 22 && HostPort != 0 ? $":{HostPort}" : "");
        }

        /// <summary>
        /// Only the credential is encrypted. Properties such as the passphrase are not touched by
        /// this override.
        /// </summary>
        public override void Encrypt(HubInstance instance)
        {
            // Credential must be non-null here, which holds unless a caller replaces it with null.
            Credential.Encrypt(instance);
        }

        /// <summary>
        /// This mirrors Encrypt and decrypts only the credential.
        /// </summary>
        public override void Decrypt(HubInstance instance)
        {
            // Only the credential is changed back. Any other property keeps whatever value it had.
            Credential.Decrypt(instance);
        }
    }
}

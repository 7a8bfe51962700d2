/*
 * Maps a Telnet connection, including its proxy settings, between this typed entry and the generic
 * AssetEntry, whose settings are a flat list of key-tagged AssetProperty items. The AssetEntry
 * constructor copies each recognised key into a typed property. ToAsset rebuilds the entry from
 * base.ToAsset plus credentials and one single-value property per setting. The description text is
 * derived from host and port, and encryption is delegated to the credential.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Instances;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    /// <summary>
    /// Read through reflection by the default constructor to set EntryDefinitionKey on new entries.
    /// </summary>
    [EntryDefinitionKey(EntryDefinitionKey = "!Telnet")]
    public class TelnetEntry : HubEntry
    {
        #region Properties

        /// <summary>
        /// Empty rather than null, so UpdateDescription always has a host part to start from.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Host")]
        public string Host { get; set; } = "";

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The only constructor in this class that sets EntryDefinitionKey, taking it from the
        /// attribute above ("!Telnet").
        /// </summary>
        public TelnetEntry()
        {
            this.EntryDefinitionKey = this.GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        public TelnetEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
        }

        /// <summary>
        /// After the base constructor runs, settings are copied from assetEntry.Properties. Absent
        /// keys leave strings other than Host null and the other properties at false or 0.
        /// </summary>
        public TelnetEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // The lambda always returns true, so All visits every property and acts as a plain
            // loop.
            assetEntry.Properties.All(p =>
            {
                // Unlisted keys are ignored, and a repeated key is overwritten by its later
                // occurrence. The proxy password arrives under "!ProxyPwd" and is stored in
                // ProxyPassword.
                switch (p.PropertyDefinitionKey)
                {
                    case "!Host":
                        // Only the first element of each typed value array is used, and First
                        // throws InvalidOperationException if that array is empty.
                        this.Host = p.StringValues.First();
                        break;

                    case "!ProxyHost":
                        this.ProxyHost = p.StringValues.First();
                        break;

                    case "!ProxyUsername":
                        this.ProxyUsername = p.StringValues.First();
                        break;

                    case "!ProxyPwd":
                        this.ProxyPassword = p.StringValues.First();
                        break;

                    case "!ProxyExclusion":
                        this.ProxyExcludedHosts = p.StringValues.First();
                        break;

                    case "!ProxyConCmd":
                        this.ProxyCommand = p.StringValues.First();
                        break;

                    case "!HostPort":
                        this.HostPort = p.IntegerValues.First();
                        break;

                    case "!ProxyType":
                        this.ProxyType = p.IntegerValues.First();
                        break;

                    case "!ProxyPort":
                        this.ProxyPort = p.IntegerValues.First();
                        break;

                    case "!ProxyDnsLookup":
                        this.ProxyDnsLookup = p.IntegerValues.First();
                        break;

                    case "!AlwaysAskForPw":
                        this.AlwaysAskForPassword = p.BooleanValues.First();
                        break;

                    case "!ProxyIncludeLoc":
                        this.ProxyIncludeLocaleHostConnection = p.BooleanValues.First();
                        break;

                    case "!InternetProt":
                        this.InternetProt = p.IntegerValues.First();
                        break;

                    case "!TcpKeepAlive":
                        this.TcpKeepAlive = p.BooleanValues.First();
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
        /// These hold their type defaults until the asset constructor or a caller sets them.
        /// ToAsset writes them unchanged, null strings included.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!HostPort")]
        public long HostPort { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!AlwaysAskForPw")]
        public bool AlwaysAskForPassword { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyType")]
        public long ProxyType { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyHost")]
        public string ProxyHost { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyPort")]
        public long ProxyPort { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyUsername")]
        public string ProxyUsername { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyPwd")]
        public string ProxyPassword { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyExclusion")]
        public string ProxyExcludedHosts { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyIncludeLoc")]
        public bool ProxyIncludeLocaleHostConnection { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyDnsLookup")]
        public long ProxyDnsLookup { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyConCmd")]
        public string ProxyCommand { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!InternetProt")]
        public long InternetProt { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!TcpKeepAlive")]
        public bool TcpKeepAlive { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Verbose")]
        public bool Verbose { get; set; }

        #endregion Protocol Properties

        #region Methods

        /// <summary>
        /// A fixed display name, separate from the "!Telnet" definition key.
        /// </summary>
        public override string GetEntryTypeName()
        {
            return "Telnet";
        }

        /// <summary>
        /// The written property list covers host, port, the password prompt and the proxy settings.
        /// The internet protocol, TCP keepalive and verbose values read by the constructor are also
        /// part of it.
        /// </summary>
        public override AssetEntry ToAsset()
        {
            // The Credentials and Properties of the base result are both replaced by the steps
            // below.
            var assetEntry = base.ToAsset();

            // A new AssetCredentials built from username, password and password quality replaces
            // the base entry's credentials.
            assetEntry.Credentials = new AssetCredentials
            {
                Username = this.Credential.Username,
                Password = this.Credential.Password,
                PasswordQuality = this.Credential.PasswordQuality
            };

            // A non-empty SourceCredentialID links the credential to another entry by ID only and
            // marks its source as external.
            if (this.Credential.SourceCredentialID != Guid.Empty)
            {
                assetEntry.Credentials.Source = AssetCredentialsSource.External;
                assetEntry.Credentials.SourceEntry = new AssetEntrySummary { ID = this.Credential.SourceCredentialID };
            }

            // One property per setting, each with a one-element value array and the key the
            // constructor reads. Proxy type and DNS lookup carry their own markers (ProxyType,
            // ProxyDnsLookup) alongside Integer and Enum.
            var ConnectionProperties = new List<AssetProperty>
            {
                new AssetProperty("!Host", AssetPropertyType.String, new[] {this.Host}),
                new AssetProperty("!HostPort", AssetPropertyType.Integer | AssetPropertyType.Extended, new[] {this.HostPort}),
                new AssetProperty("!AlwaysAskForPw", AssetPropertyType.Boolean, new[] {this.AlwaysAskForPassword}),
                new AssetProperty("!ProxyType", AssetPropertyType.Integer | AssetPropertyType.Enum | AssetPropertyType.ProxyType, new[] {this.ProxyType}),
                new AssetProperty("!ProxyHost", AssetPropertyType.String, new[] {this.ProxyHost}),
                new AssetProperty("!ProxyPort", AssetPropertyType.Integer | AssetPropertyType.Flags, new[] {this.ProxyPort}),
                new AssetProperty("!ProxyUsername", AssetPropertyType.String, new[] {this.ProxyUsername}),
                new AssetProperty("!ProxyPwd", AssetPropertyType.String | AssetPropertyType.Password, new[] {this.ProxyPassword}),
                new AssetProperty("!ProxyExclusion", AssetPropertyType.String, new[] {this.ProxyExcludedHosts}),
                new AssetProperty("!ProxyIncludeLoc", AssetPropertyType.Boolean, new[] {this.ProxyIncludeLocaleHostConnection}),
                new AssetProperty("!ProxyDnsLookup", AssetPropertyType.Integer | AssetPropertyType.Enum | AssetPropertyType.ProxyDnsLookup, new[] {this.ProxyDnsLookup}),
                new AssetProperty("!ProxyConCmd", AssetPropertyType.String, new[] {this.ProxyCommand}),
                new AssetProperty("!InternetProt", AssetPropertyType.Integer, new[] {this.InternetProt}),
                new AssetProperty("!TcpKeepAlive", AssetPropertyType.Boolean, new[] {this.TcpKeepAlive}),
                new AssetProperty("!Verbose", AssetPropertyType.Boolean, new[] {this.Verbose}),
            };

            // This array replaces, rather than extends, whatever Properties base.ToAsset returned.
            assetEntry.Properties = ConnectionProperties.ToArray();
            return assetEntry;
        }

        public override string UpdateDescription()
        {
            // Ports 23 and 0 are left out of the description: "host" with port 23 gives "host",
            // and with port 2323 gives "host:2323". The text is also stored in Description.
            return this.Description = this.Host + (this.HostPort != 23 && this.HostPort != 0 ? $":{this.HostPort}" : "");
        }

        /// <summary>
        /// Encrypts through the credential using the given instance; Decrypt below mirrors it.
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

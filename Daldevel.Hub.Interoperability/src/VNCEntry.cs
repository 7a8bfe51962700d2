/*
 * Maps a VNC connection entry to and from the generic AssetEntry form. The AssetEntry constructor
 * reads each known property key into a typed property, and ToAsset writes the same twenty keys
 * back as single-value properties, so an entry survives a round trip only while both lists stay in
 * step. Credentials travel separately: they are copied field by field from Credential into
 * AssetCredentials, with a link to a source entry when one is set. UpdateDescription derives the
 * display text from Host and Port, and Encrypt and Decrypt pass the work to Credential.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Instances;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    /// <summary>
    /// Identifies the entry type; the parameterless constructor reads this same text back by
    /// reflection to set EntryDefinitionKey on new entries.
    /// </summary>
    [EntryDefinitionKey(EntryDefinitionKey = "!VNCConnection")]
    public class VNCEntry : HubEntry
    {
        /// <summary>
        /// Starts as an empty string rather than null, so a new entry gives an empty description
        /// and writes an empty host; the key must match the "!Host" case in the constructor and in
        /// ToAsset.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Host")]
        public string Host { get; set; } = string.Empty;

        public VNCEntry() : base()
        {
            // Reads the key from this class's own attribute; GetCustomAttribute returns null when
            // the attribute is absent, and the member access would then throw
            // NullReferenceException.
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        /// <summary>
        /// Only the base class reads the summary, so every VNC setting keeps its default: Host
        /// empty, numbers 0, flags false and ProxyHost null.
        /// </summary>
        public VNCEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
        }

        public VNCEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // All serves only as a loop here: the lambda always returns true, so every property is
            // visited. Unknown keys fall through the switch and are ignored, and a repeated key
            // overwrites the earlier value with the later one.
            _ = assetEntry.Properties.All(p =>
            {
                switch (p.PropertyDefinitionKey)
                {
                    // Each case takes only the first element; First throws
                    // InvalidOperationException when that values array is empty, which aborts
                    // construction of the whole entry.
                    case "!Host": Host = p.StringValues.First(); break;
                    case "!Port": Port = p.IntegerValues.First(); break;
                    case "!UseVNCPwd": UseVNCPwd = p.BooleanValues.First(); break;

                    case "!Fullscreen": Fullscreen = p.BooleanValues.First(); break;
                    case "!Scaled": Scaled = p.BooleanValues.First(); break;
                    case "!ColorDepth": ColorDepth = p.IntegerValues.First(); break;
                    case "!ViewOnly": ViewOnly = p.BooleanValues.First(); break;
                    case "!ReqSSession": ReqSSession = p.BooleanValues.First(); break;

                    case "!DisClip": DisClip = p.BooleanValues.First(); break;
                    case "!ShowStatWd": ShowStatWd = p.BooleanValues.First(); break;
                    case "!HideToolStrip": HideToolStrip = p.BooleanValues.First(); break;
                    case "!CursorMode": CursorMode = p.IntegerValues.First(); break;
                    case "!Emul3BTN": Emul3BTN = p.BooleanValues.First(); break;
                    case "!SwapButtons": SwapButtons = p.BooleanValues.First(); break;
                    case "!TrMouseMove": TrMouseMove = p.BooleanValues.First(); break;

                    case "!Encoding": Encoding = p.IntegerValues.First(); break;
                    case "!CusCompLvl": CusCompLvl = p.IntegerValues.First(); break;
                    case "!JpegCompLvl": JpegCompLvl = p.IntegerValues.First(); break;

                    // ProxyHost has no initializer, so it stays null when the asset carries no
                    // "!ProxyHost" property.
                    case "!ProxyHost": ProxyHost = p.StringValues.First(); break;

                    case "!Keyboard": Keyboard = p.IntegerValues.First(); break;
                }
                return true;
            });
        }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Port")]
        public long Port { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!UseVNCPwd")]
        public bool UseVNCPwd { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Fullscreen")]
        public bool Fullscreen { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Scaled")]
        public bool Scaled { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!ColorDepth")]
        public long ColorDepth { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!ViewOnly")]
        public bool ViewOnly { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!ReqSSession")]
        public bool ReqSSession { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!DisClip")]
        public bool DisClip { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!ShowStatWd")]
        public bool ShowStatWd { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!HideToolStrip")]
        public bool HideToolStrip { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!CursorMode")]
        public long CursorMode { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Emul3BTN")]
        public bool Emul3BTN { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!SwapButtons")]
        public bool SwapButtons { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!TrMouseMove")]
        public bool TrMouseMove { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Encoding")]
        public long Encoding { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!CusCompLvl")]
        public long CusCompLvl { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!JpegCompLvl")]
        public long JpegCompLvl { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!ProxyHost")]
        public string ProxyHost { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Keyboard")]
        public long Keyboard { get; set; }

        public override string GetEntryTypeName()
        {
            return "VNC";
        }

        public override AssetEntry ToAsset()
        {
            // The base result is kept for its common fields, but its Credentials and Properties
            // are both replaced below.
            AssetEntry assetEntry = base.ToAsset();

            // Copies user name, domain, password and password quality exactly as they currently
            // stand in Credential.
            assetEntry.Credentials = new AssetCredentials
            {
                Username = Credential.Username,
                Domain = Credential.Domain,
                Password = Credential.Password,
                PasswordQuality = Credential.PasswordQuality
            };

            // An empty Guid means there is no linked credential; otherwise the credentials are
            // marked as coming from another entry, which is identified only by its ID in a
            // summary.
            if (Credential.SourceCredentialID != System.Guid.Empty)
            {
                assetEntry.Credentials.Source = AssetCredentialsSource.Entry;
                assetEntry.Credentials.SourceEntry = new AssetEntrySummary{ID = Credential.SourceCredentialID};
            }

            List<AssetProperty> properties;

            // Each setting becomes a one-element array under the same key the constructor reads,
            // with type flags that follow the value type; Port also carries the Port flag. A null
            // ProxyHost is written as an array holding null.
            properties = new List<AssetProperty>
            {
                new AssetProperty("!Host", AssetPropertyType.String | AssetPropertyType.MultiString, new string[] { Host }),
                new AssetProperty("!Port", AssetPropertyType.Integer | AssetPropertyType.MultiInteger | AssetPropertyType.Port, new long[] { Port }),
                new AssetProperty("!UseVNCPwd", AssetPropertyType.Boolean | AssetPropertyType.MultiBoolean, new bool[] { UseVNCPwd }),

                new AssetProperty("!Fullscreen", AssetPropertyType.Boolean | AssetPropertyType.MultiBoolean, new bool[] { Fullscreen }),
                new AssetProperty("!Scaled", AssetPropertyType.Boolean | AssetPropertyType.MultiBoolean, new bool[] { Scaled }),
                new AssetProperty("!ColorDepth", AssetPropertyType.Integer | AssetPropertyType.MultiInteger, new long[] { ColorDepth }),
                new AssetProperty("!ViewOnly", AssetPropertyType.Boolean | AssetPropertyType.MultiBoolean, new bool[] { ViewOnly }),
                new AssetProperty("!ReqSSession", AssetPropertyType.Boolean | AssetPropertyType.MultiBoolean, new bool[] { ReqSSession }),

                new AssetProperty("!DisClip", AssetPropertyType.Boolean | AssetPropertyType.MultiBoolean, new bool[] { DisClip }),
                new AssetProperty("!ShowStatWd", AssetPropertyType.Boolean | AssetPropertyType.MultiBoolean, new bool[] { ShowStatWd }),
                new AssetProperty("!HideToolStrip", AssetPropertyType.Boolean | AssetPropertyType.MultiBoolean, new bool[] { HideToolStrip }),
                new AssetProperty("!CursorMode", AssetPropertyType.Integer | AssetPropertyType.MultiInteger, new long[] { CursorMode }),
                new AssetProperty("!Emul3BTN", AssetPropertyType.Boolean | AssetPropertyType.MultiBoolean, new bool[] { Emul3BTN }),
                new AssetProperty("!SwapButtons", AssetPropertyType.Boolean | AssetPropertyType.MultiBoolean, new bool[] { SwapButtons }),
                new AssetProperty("!TrMouseMove", AssetPropertyType.Boolean | AssetPropertyType.MultiBoolean, new bool[] { TrMouseMove }),

                new AssetProperty("!Encoding", AssetPropertyType.Integer | AssetPropertyType.MultiInteger, new long[] { Encoding }),
                new AssetProperty("!CusCompLvl", AssetPropertyType.Integer | AssetPropertyType.MultiInteger, new long[] { CusCompLvl }),
                new AssetProperty("!JpegCompLvl", AssetPropertyType.Integer | AssetPropertyType.MultiInteger, new long[] { JpegCompLvl }),

                new AssetProperty("!ProxyHost", AssetPropertyType.String | AssetPropertyType.MultiString, new string[] { ProxyHost }),

                new AssetProperty("!Keyboard", AssetPropertyType.Integer | AssetPropertyType.MultiInteger, new long[] { Keyboard }),
            };

            // Discards any properties set by base.ToAsset and stores exactly these twenty.
            assetEntry.Properties = properties.ToArray();

            return assetEntry;
        }

        /// <summary>
        /// Stores and returns the text used as the entry's description. The port is appended unless
        /// it is 5900 or 0, so Host "srv" with Port 5900 gives "srv", while Port 22 gives "srv:22".
        /// </summary>
        public override string UpdateDescription()
        {
            return Description = Host + ((Port != 5900 && Port != 0) ? $":{Port}" : "");
        }

        /// <summary>
        /// Only the credential is passed on for encryption; this method does not touch the VNC
        /// settings.
        /// </summary>
        public override void Encrypt(HubInstance instance)
        {
            Credential.Encrypt(instance);
        }

        public override void Decrypt(HubInstance instance)
        {
            Credential.Decrypt(instance);
        }
    }
}

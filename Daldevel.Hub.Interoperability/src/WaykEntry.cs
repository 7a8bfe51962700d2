/*
 * Converts a Wayk connection entry to and from AssetEntry using three property keys: Target,
 * PrefAuthType and Scaled. The AssetEntry constructor reads those keys, and ToAsset writes them
 * back as single-value properties together with the password part of Credential. UpdateDescription
 * uses Target as the display text.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Instances;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    [EntryDefinitionKey(EntryDefinitionKey = "!WaykConnection")]
    public class WaykEntry : HubEntry
    {
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Target")]
        public string Target { get; set; } = string.Empty;

        public WaykEntry() : base()
        {
            // Takes the type key from this class's own attribute, which must stay in place;
            // otherwise construction of a new entry throws.
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        public WaykEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
        }

        public WaykEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // The lambda always returns true, so All visits every property. Keys other than the
            // three below are ignored, and First throws InvalidOperationException on an empty
            // values array.
            _ = assetEntry.Properties.All(p =>
            {
                switch (p.PropertyDefinitionKey)
                {
                    case "!Target": Target = p.StringValues.First(); break;

                    case "!PrefAuthType": PrefAuthType = p.IntegerValues.First(); break;
                    case "!Scaled": Scaled = p.BooleanValues.First(); break;
                }
                return true;
            });
        }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!PrefAuthType")]
        public long PrefAuthType { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Scaled")]
        public bool Scaled { get; set; }

        public override string GetEntryTypeName()
        {
            return "Wayk";
        }

        public override AssetEntry ToAsset()
        {
            AssetEntry assetEntry = base.ToAsset();

            // Only Password and PasswordQuality are copied; user name and domain are not set in
            // the asset credentials for this type.
            assetEntry.Credentials = new AssetCredentials
            {
                Password = Credential.Password,
                PasswordQuality = Credential.PasswordQuality
            };

            // A linked source credential is recorded by ID only when SourceCredentialID is not the
            // empty Guid.
            if (Credential.SourceCredentialID != System.Guid.Empty)
            {
                assetEntry.Credentials.Source = AssetCredentialsSource.Entry;
                assetEntry.Credentials.SourceEntry = new AssetEntrySummary{ID = Credential.SourceCredentialID};
            }

            List<AssetProperty> properties;

            properties = new List<AssetProperty>
            {
                new AssetProperty("!Target", AssetPropertyType.String | AssetPropertyType.MultiString, new string[] { Target }),

                new AssetProperty("!PrefAuthType", AssetPropertyType.Integer | AssetPropertyType.MultiInteger, new long[] { PrefAuthType }),

                new AssetProperty("!Scaled", AssetPropertyType.Boolean | AssetPropertyType.MultiBoolean, new bool[] { Scaled })
            };

            // Replaces whatever properties base.ToAsset produced with just these three.
            assetEntry.Properties = properties.ToArray();

            return assetEntry;
        }

        public override string UpdateDescription()
        {
            // An entry built from a summary keeps Target as an empty string, so its description is
            // empty rather than null.
            return Description = Target;
        }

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

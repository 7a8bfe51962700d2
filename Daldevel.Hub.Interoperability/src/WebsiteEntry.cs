/*
 * Converts a web login entry to and from AssetEntry. The AssetEntry constructor reads match
 * detection types, URLs, the extension flag and custom fields. ToAsset writes match detection
 * types, URLs and the extension flag as properties, along with credential fields from Credential.
 * UpdateDescription uses the first URL.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Entries.Property;
using Daldevel.Hub.Interoperability.Entities.Instances;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    [EntryDefinitionKey(EntryDefinitionKey = "!WebLogin")]
    public class WebsiteEntry : HubEntry
    {
        /// <summary>
        /// Held as enum values but carried in the asset as longs; the constructor and ToAsset each
        /// cast in their own direction.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!MatchDtcType")]
        public MatchDetectionType[] MatchDetectionTypes { get; set; } = new MatchDetectionType[]{ };

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Url")]
        public string[] Urls { get; set; } = new string[] { };

        /// <summary>
        /// Defaults to true, so an asset without an "!ExtEnabled" property yields an enabled entry.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ExtEnabled")]
        public bool ExtEnabled { get; set; } = true;

        public List<PropCustomField> CustomFields { get; set; } = new List<PropCustomField>();


        public WebsiteEntry() : base()
        {
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;            
        }

        public WebsiteEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary){}

        public WebsiteEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // Every property is visited because the lambda returns true. Unlike single-value keys,
            // "!MatchDtcType" and "!Url" keep all of their values, so an asset with two URLs
            // yields a Urls array of length 2.
            _ = assetEntry.Properties.All(p =>
            {
                switch (p.PropertyDefinitionKey)
                {
                    case "!MatchDtcType":
                        // Casts each long to MatchDetectionType; the cast does not check range, so
                        // a number with no named member is kept as it is.
                        MatchDetectionTypes = System.Array.ConvertAll(p.IntegerValues, 
                            delegate(long intValue) { return (MatchDetectionType)intValue; });
                        break;
                    case "!Url":
                        Urls = p.StringValues;
                        break;
                    case "!ExtEnabled":
                        // First throws InvalidOperationException if the boolean array is empty.
                        ExtEnabled = p.BooleanValues.First();
                        break;
                    case "!CustomFields":
                        // Builds one PropCustomField for each nested entry in the property,
                        // replacing the default empty list.
                        CustomFields = p.Entries.Select(pc => new PropCustomField(pc)).ToList();
                        break;
                }
                return true;
            });
        }

        public override string GetEntryTypeName()
        {
            return "Website";
        }

        public override AssetEntry ToAsset()
        {
            AssetEntry assetEntry = base.ToAsset();

            // Copies user name, password, domain and password quality from Credential.
            assetEntry.Credentials = new AssetCredentials
            {
                Username = Credential.Username,
                Password = Credential.Password,
                Domain = Credential.Domain,
                PasswordQuality = Credential.PasswordQuality
            };

            if (Credential.SourceCredentialID != System.Guid.Empty)
            {
                assetEntry.Credentials.Source = AssetCredentialsSource.Entry;
                assetEntry.Credentials.SourceEntry = new AssetEntrySummary{ ID = Credential.SourceCredentialID };
            }

            List<AssetProperty> properties;

            properties = new List<AssetProperty>();

                // These properties carry the full arrays, so an empty Urls array is written as an
                // empty value list rather than as a single empty string.
                properties.Add(new AssetProperty("!MatchDtcType", 
                    AssetPropertyType.Integer | AssetPropertyType.MultiInteger | AssetPropertyType.Subset, 
                    System.Array.ConvertAll(MatchDetectionTypes, delegate(MatchDetectionType mdt) { return (long)mdt; })));
                properties.Add(new AssetProperty("!Url",
                    AssetPropertyType.String | AssetPropertyType.MultiString | AssetPropertyType.Url, 
                    Urls));
                properties.Add(new AssetProperty("!ExtEnabled",
                    AssetPropertyType.Boolean | AssetPropertyType.Checkbox, 
                    new bool[] { ExtEnabled }));

            assetEntry.Properties = properties.ToArray();

            return assetEntry;
        }

        public override string UpdateDescription()
        {
            // FirstOrDefault returns null when Urls is empty, so in that case the description
            // becomes null.
            return Description = Urls.FirstOrDefault();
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

/*
 * Represents a single identity-number entry and converts it to and from the AssetEntry form under
 * the key "!SIN". The AssetEntry constructor reads the value back. ToAsset writes it out flagged
 * as masked. UpdateDescription stores a masked preview in Description.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Instances;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    [EntryDefinitionKey(EntryDefinitionKey = "!SIN")]
    public class SINEntry : HubEntry
    {
        [PropertyDefinitionKey(PropertyDefinitionKey = "!SIN")]
        public string SIN { get; set; } = "";

        public SINEntry() : base()
        {
            // Copies the "!SIN" key from this class's own attribute, so the key is declared once;
            // within this class only this constructor sets it.
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }
        public SINEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
        }

        public SINEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // All serves as a loop here: the lambda always returns true, so every property is
            // visited rather than stopping early.
            assetEntry.Properties.All((AssetProperty p) =>
            {
                switch (p.PropertyDefinitionKey)
                {
                    case "!SIN":
                        // First throws if the property carries no string values; a repeated "!SIN"
                        // key overwrites the earlier value.
                        SIN = p.StringValues.First();
                        break;
                    
                    default:
                        // Unknown keys are skipped.
                        break;
                }

                return true;
            });
        }

        public override string GetEntryTypeName()
        {
            return "Social Security Number";
        }

        public override AssetEntry ToAsset()
        {
            var asset = base.ToAsset();

            var propertyList = new List<AssetProperty>()
            {
                new AssetProperty("!SIN", AssetPropertyType.String | AssetPropertyType.Masked, new string[] { SIN }),
            };
            asset.Properties = propertyList.ToArray();

            return asset;
        }

        public override string UpdateDescription()
        {
            if (string.IsNullOrEmpty(SIN))
            {
                return Description = "";
            }
            
            // Keeps the characters from index 6 on, so "123456789" becomes "***-***-789", while
            // "12345" becomes "*****" and a six-character value becomes six asterisks.
            return Description = SIN.Length > 6 ? "***-***-" + SIN.Substring(6) : new string('*', SIN.Length);
        }
    }
}

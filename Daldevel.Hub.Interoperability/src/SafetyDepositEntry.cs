/*
 * Maps a safety deposit record to and from the hub's generic asset form, with five named string
 * fields. One constructor reads the fields from an AssetEntry's properties by key, and ToAsset
 * writes them back under the same keys. The class attribute supplies the entry's definition key,
 * and UpdateDescription derives the description from the institution.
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
    [EntryDefinitionKey(EntryDefinitionKey = "!SafetyDeposit")]
    public class SafetyDepositEntry : HubEntry
    {
        public SafetyDepositEntry()
        {
            // Reads the key from this class's own attribute, so the "!SafetyDeposit" string is
            // written once.
            EntryDefinitionKey = this.GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        public SafetyDepositEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
        }

        public SafetyDepositEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // The lambda always returns true, so All visits every property; it is used only as a
            // loop. Keys not listed are ignored, and if a key repeats, the later value wins. First
            // throws if a matched property has no string values.
            assetEntry.Properties.All(p => {
                switch (p.PropertyDefinitionKey)
                {
                    case "!Institution":
                        this.Institution = p.StringValues.First();
                        break;
                    case "!Address":
                        this.Address = p.StringValues.First();
                        break;
                    case "!Phone":
                        this.Phone = p.StringValues.First();
                        break;
                    case "!BoxNumber":
                        this.BoxNumber = p.StringValues.First();
                        break;
                    case "!Passcode":
                        this.Passcode = p.StringValues.First();
                        break;
                }
                return true;
            });
        }

        /// <summary>
        /// Institution starts as an empty string; the other four fields stay null unless a matching
        /// property is read.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Institution")]
        public string Institution { get; set; } = "";
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Address")]
        public string Address { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Phone")]
        public string Phone { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!BoxNumber")]
        public string BoxNumber { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Passcode")]
        public string Passcode { get; set; }

        public override string GetEntryTypeName()
        {
            return "Safety Deposit";
        }

        public override AssetEntry ToAsset()
        {
            // The base entry's properties are replaced below, so only these five go into the
            // result.
            AssetEntry assetEntry = base.ToAsset();

            // Each field becomes a one-element value array, and BoxNumber and Passcode are typed
            // as multiline strings.
            List<AssetProperty> properties = new List<AssetProperty>
            {
                new AssetProperty("!Institution", AssetPropertyType.String, new string[] { Institution }),
                new AssetProperty("!Address", AssetPropertyType.String, new string[] { Address }),
                new AssetProperty("!Phone", AssetPropertyType.String, new string[] { Phone }),
                new AssetProperty("!BoxNumber", AssetPropertyType.StringMultiline, new string[] { BoxNumber }),
                new AssetProperty("!Passcode", AssetPropertyType.StringMultiline, new string[] { Passcode })
            };
            assetEntry.Properties = properties.ToArray();

            return assetEntry;
        }

        public override string UpdateDescription()
        {
            // Writes the institution into Description and returns the same value, so an entry with
            // no institution gets an empty description.
            return this.Description = this.Institution;
        }
    }
}

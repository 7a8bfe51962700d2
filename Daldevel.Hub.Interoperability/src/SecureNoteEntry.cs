/*
 * Maps a secure note to and from the hub's generic asset form, with a note text and a start-hidden
 * flag. One constructor reads both from an AssetEntry's properties by key, and ToAsset writes them
 * back under the same keys.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    [EntryDefinitionKey(EntryDefinitionKey = "!Note")]
    public class SecureNoteEntry : HubEntry
    {
        public SecureNoteEntry()
        {
            // Takes the "!Note" key from this class's own attribute.
            EntryDefinitionKey = this.GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        public SecureNoteEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
        }

        public SecureNoteEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // All is used only as a loop: the lambda returns true, so every property is visited.
            // Unknown keys are skipped, and a repeated key keeps the last value. First throws if a
            // matched property has an empty value array.
            assetEntry.Properties.All(p => {
                switch (p.PropertyDefinitionKey)
                {
                    case "!Note":
                        this.Note = p.StringValues.First();
                        break;
                    case "!StartHidden":
                        // The flag is read from the boolean values, not the string values.
                        this.StartHidden = p.BooleanValues.First();
                        break;
                }
                return true;
            });
        }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Note")]
        public String Note { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!StartHidden")]
        public Boolean StartHidden { get; set; }

        public override string GetEntryTypeName()
        {
            return "Secure Note";
        }

        public override AssetEntry ToAsset()
        {
            // The properties from the base entry are replaced, so only the note and the flag are
            // stored.
            AssetEntry assetEntry = base.ToAsset();

            List<AssetProperty> properties = new List<AssetProperty>
            {
                new AssetProperty("!Note", AssetPropertyType.StringMultiline, new String[] { Note }),
                new AssetProperty("!StartHidden", AssetPropertyType.Boolean, new bool[] { StartHidden })
            };
            assetEntry.Properties = properties.ToArray();

            return assetEntry;
        }
    }
}

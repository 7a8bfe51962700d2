/*
 * Converts a membership record between the hub's typed entry and its generic asset form. The
 * AssetEntry constructor reads the known property keys into typed properties. ToAsset writes them
 * back as a property array. UpdateDescription derives the display text from the membership value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;


namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    [EntryDefinitionKey(EntryDefinitionKey = "!Membership")]
    public class MembershipEntry : HubEntry
    {
        public MembershipEntry()
        {
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        public MembershipEntry(AssetEntrySummary assetEntrySummary)
            : base(assetEntrySummary)
        {
        }

        public MembershipEntry(AssetEntry assetEntry)
            : base(assetEntry)
        {
            // All serves only to visit each property, because the lambda always returns true.
            // Unknown keys fall through the switch, a repeated key lets the later value win, and
            // First throws if the matching value list is empty.
            assetEntry.Properties.All(p =>
            {
                switch (p.PropertyDefinitionKey)
                {
                    case "!Membership":
                        Membership = p.StringValues.First();
                        break;
                    case "!ExpirationDate":
                        ExpirationDate = p.DateValues.First();
                        break;
                }

                return true;
            });
        }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Membership")]
        public string Membership { get; set; } = "";

        [PropertyDefinitionKey(PropertyDefinitionKey = "!ExpirationDate")]
        public DateTime ExpirationDate { get; set; }


        public override string GetEntryTypeName()
        {
            return "Membership";
        }

        public override AssetEntry ToAsset()
        {
            var entry = base.ToAsset();

            var properties = new List<AssetProperty>
            {
                new AssetProperty("!Membership", AssetPropertyType.String, Membership),
            };

            // DateTime.MinValue, the unset default, means there is no expiration date, so the
            // property is left out. Reading such an asset back leaves ExpirationDate at MinValue
            // again.
            if (ExpirationDate != DateTime.MinValue) properties.Add(new AssetProperty("!ExpirationDate", AssetPropertyType.Date, ExpirationDate));

            // Assigns a fresh array, so only the properties built here end up on the entry.
            entry.Properties = properties.ToArray();

            return entry;
        }

        public override string UpdateDescription()
        {
            // Sets and returns the description in one step, with the membership text left
            // unmasked.
            return Description = Membership;
        }
    }
}

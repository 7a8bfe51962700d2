/*
 * Converts a passport record between the hub's typed entry and its generic asset form. The
 * AssetEntry constructor copies each recognised property key into a typed property. ToAsset writes
 * them all back, typing the passport number as MaskedString. UpdateDescription builds a display
 * string that shows at most the last four characters of that number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;


namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    [EntryDefinitionKey(EntryDefinitionKey = "!Passport")]
    public class PassportEntry : HubEntry
    {
        public PassportEntry()
        {
            // Takes the key from the class's own EntryDefinitionKey attribute, so a new entry
            // carries the key the attribute declares.
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        public PassportEntry(AssetEntrySummary assetEntrySummary)
            : base(assetEntrySummary)
        {
        }

        public PassportEntry(AssetEntry assetEntry)
            : base(assetEntry)
        {
            // The lambda always returns true, so every property is visited. Keys outside the
            // switch are ignored, a repeated key lets the later value win, and First throws on an
            // empty value list.
            assetEntry.Properties.All(p =>
            {
                switch (p.PropertyDefinitionKey)
                {
                    case "!FirstName":
                        FirstName = p.StringValues.First();
                        break;
                    case "!MiddleName":
                        MiddleName = p.StringValues.First();
                        break;
                    case "!LastName":
                        LastName = p.StringValues.First();
                        break;
                    case "!Gender":
                        // Gender comes from the integer value list and is kept as a long number.
                        Gender = p.IntegerValues.First();
                        break;
                    case "!PassportNumber":
                        PassportNumber = p.StringValues.First();
                        break;
                    case "!ExpirationDate":
                        ExpirationDate = p.DateValues.First();
                        break;
                    case "!Country":
                        Country = p.StringValues.First();
                        break;
                }

                return true;
            });
        }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!FirstName")]
        public string FirstName { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!MiddleName")]
        public string MiddleName { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!LastName")]
        public string LastName { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Gender")]
        public long Gender { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!PassportNumber")]
        public string PassportNumber { get; set; } = "";

        [PropertyDefinitionKey(PropertyDefinitionKey = "!ExpirationDate")]
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Defaults to "US" for a new entry; reading an asset overwrites it only when the asset has
        /// a !Country property.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Country")]
        public string Country { get; set; } = "US";


        public override string GetEntryTypeName()
        {
            return "Passport";
        }

        public override AssetEntry ToAsset()
        {
            var entry = base.ToAsset();

            // These six properties are written even when null. Only the expiration date is
            // conditional.
            var properties = new List<AssetProperty>
            {
                new AssetProperty("!FirstName", AssetPropertyType.String, FirstName),
                new AssetProperty("!MiddleName", AssetPropertyType.String, MiddleName),
                new AssetProperty("!LastName", AssetPropertyType.String, LastName),
                new AssetProperty("!Gender", AssetPropertyType.Integer, Gender),
                new AssetProperty("!PassportNumber", AssetPropertyType.MaskedString, PassportNumber),
                new AssetProperty("!Country", AssetPropertyType.String, Country)
            };

            // A MinValue expiration date counts as unset and is omitted, which the reading
            // constructor turns back into MinValue.
            if (ExpirationDate != DateTime.MinValue) properties.Add(new AssetProperty("!ExpirationDate", AssetPropertyType.Date, ExpirationDate));

            entry.Properties = properties.ToArray();

            return entry;
        }

        public override string UpdateDescription()
        {
            // A null or empty number gives an empty description, which also keeps Length and
            // Substring from running on null.
            if (string.IsNullOrEmpty(PassportNumber)) return Description = "";

            // Longer numbers keep their last four characters, so "AB123456" becomes "****3456".
            // Numbers of four or fewer characters are fully starred, so "123" becomes "***".
            return Description = PassportNumber.Length > 4 ? "****" + PassportNumber.Substring(PassportNumber.Length - 4) : new string('*', PassportNumber.Length);
        }
    }
}

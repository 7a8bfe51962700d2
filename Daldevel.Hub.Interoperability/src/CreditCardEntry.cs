/*
 * Converts a credit card between its typed properties and the generic AssetEntry record, where
 * each field is stored under a "!"-prefixed definition key. The AssetEntry constructor copies
 * matching properties in, and ToAsset writes the full set back out, omitting dates that are still
 * DateTime.MinValue. UpdateDescription derives a masked card number and stores it in Description.
 * Fields read from a record keep only the first value of each property.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    /// <summary>
    /// Credit card record; the card secrets are marked as protected strings when written.
    /// </summary>
    [EntryDefinitionKey(EntryDefinitionKey = "!CreditCard")]
    public class CreditCardEntry : HubEntry
    {
        // Properties

        [PropertyDefinitionKey(PropertyDefinitionKey = "!CardOwner")]
        public string CardOwner
        {
            // The key "!CardOwner" appears in the attribute, the constructor switch and ToAsset;
            // changing it in one place but not the others stops the value from surviving a
            // read-then-write cycle.
            get; set;
        }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!CardType")]
        public string CardType
        {
            get; set;
        }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!CardNumber")]
        public string CardNumber
        {
            get; set;
        }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ValidationCode")]
        public string ValidationCode
        {
            get; set;
        }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Password")]
        public string Password
        {
            get; set;
        }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!PIN")]
        public string PIN
        {
            get; set;
        }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!SecureCode")]
        public string SecureCode
        {
            get; set;
        }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!VerifiedBy")]
        public string VerifiedBy
        {
            get; set;
        }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!CustomerPhone")]
        public string CustomerPhone
        {
            get; set;
        }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!IssuingBank")]
        public string IssuingBank
        {
            get; set;
        }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!IntlPhone")]
        public string InternationalPhone
        {
            // The property name differs from its key: it is read and written as "!IntlPhone".
            get; set;
        }
        /// <summary>
        /// DateTime.MinValue means unset; ToAsset leaves such dates out of the record.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ValidFrom")]
        public DateTime ValidFrom
        {
            get; set;
        }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ValidUntil")]
        public DateTime ValidUntil
        {
            // Nothing in this class checks that ValidUntil falls after ValidFrom.
            get; set;
        }

        // Constructors

        public CreditCardEntry()
        {
            // The key comes from this class's own attribute, so it is "!CreditCard"; without the
            // attribute, GetCustomAttribute returns null and this line throws
            // NullReferenceException.
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        /// <summary>
        /// Only the base handles the summary, so all card strings stay null and both dates stay
        /// DateTime.MinValue.
        /// </summary>
        public CreditCardEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {

        }

        /// <summary>
        /// Fields missing from the record keep their defaults, so absent dates stay
        /// DateTime.MinValue.
        /// </summary>
        public CreditCardEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // The lambda always returns true, so All visits every property and its result is
            // ignored.
            assetEntry.Properties.All(p =>
            {
                // Matching is exact and case-sensitive, and unknown keys are skipped. If a key
                // appears twice, the later property overwrites the earlier one.
                switch (p.PropertyDefinitionKey)
                {
                    case "!CardType":
                        // Extra values after the first are dropped; an empty StringValues makes
                        // First throw InvalidOperationException.
                        CardType = p.StringValues.First();
                        break;
                    case "!CardOwner":
                        CardOwner = p.StringValues.First();
                        break;
                    case "!CardNumber":
                        CardNumber = p.StringValues.First();
                        break;
                    case "!ValidationCode":
                        ValidationCode = p.StringValues.First();
                        break;
                    // Dates come from DateValues; a property with no values makes First throw.
                    case "!ValidFrom":
                        ValidFrom = p.DateValues.First();
                        break;
                    case "!ValidUntil":
                        ValidUntil = p.DateValues.First();
                        break;
                    case "!Password":
                        Password = p.StringValues.First();
                        break;
                    case "!PIN":
                        PIN = p.StringValues.First();
                        break;
                    case "!SecureCode":
                        SecureCode = p.StringValues.First();
                        break;
                    case "!VerifiedBy":
                        VerifiedBy = p.StringValues.First();
                        break;
                    case "!CustomerPhone":
                        CustomerPhone = p.StringValues.First();
                        break;
                    case "!IssuingBank":
                        IssuingBank = p.StringValues.First();
                        break;
                    case "!IntlPhone":
                        InternationalPhone = p.StringValues.First();
                        break;
                }
                return true;
            });
        }

        // Methods

        public override string GetEntryTypeName()
        {
            // This display name is fixed and independent of the "!CreditCard" definition key.
            return "Credit Card";
        }

        public override AssetEntry ToAsset()
        {
            // Whatever properties base.ToAsset sets are discarded when Properties is reassigned at
            // the end.
            var assetEntry = base.ToAsset();

            // Number, codes, password, PIN and VerifiedBy use ProtectedString; owner, type, phones
            // and bank are plain strings.
            var properties = new List<AssetProperty>()
            {
                new AssetProperty("!CardOwner", AssetPropertyType.String, new string[] { CardOwner }),
                new AssetProperty("!CardType", AssetPropertyType.String, new string[] { CardType }),
                new AssetProperty("!CardNumber", AssetPropertyType.ProtectedString, new string[] { CardNumber }),
                new AssetProperty("!ValidationCode", AssetPropertyType.ProtectedString, new string[] { ValidationCode }),
                new AssetProperty("!Password", AssetPropertyType.ProtectedString, new string[] { Password }),
                new AssetProperty("!PIN", AssetPropertyType.ProtectedString, new string[] { PIN }),
                new AssetProperty("!SecureCode", AssetPropertyType.ProtectedString, new string[] { SecureCode }),
                new AssetProperty("!VerifiedBy", AssetPropertyType.ProtectedString, new string[] { VerifiedBy }),
                new AssetProperty("!CustomerPhone", AssetPropertyType.String, new string[] { CustomerPhone }),
                new AssetProperty("!IssuingBank", AssetPropertyType.String, new string[] { IssuingBank }),
                new AssetProperty("!IntlPhone", AssetPropertyType.String, new string[] { InternationalPhone }),
            };

            // Dates are only sent when set, so an unset date never reaches the server as year one.
            if (ValidFrom != DateTime.MinValue)
            {
                // An entry built from a summary keeps default(DateTime), which equals MinValue, so
                // neither date is added for it.
                properties.Add(new AssetProperty("!ValidFrom", AssetPropertyType.Date, new DateTime[] { ValidFrom }));
            }
            // The two checks are independent, so a record can carry ValidUntil without ValidFrom.
            if (ValidUntil != DateTime.MinValue)
            {
                properties.Add(new AssetProperty("!ValidUntil", AssetPropertyType.Date, new DateTime[] { ValidUntil }));
            }

            // Unlike the dates, null strings are still sent, each as a one-element array holding
            // null.
            assetEntry.Properties = properties.ToArray();
            return assetEntry;
        }

        /// <summary>
        /// The return value and the new Description are always the same string.
        /// </summary>
        public override string UpdateDescription()
        {
            // A missing number gives an empty description rather than "****".
            if (string.IsNullOrEmpty(CardNumber))
            {
                // The assignment expression yields the assigned value, so Description is set and
                // returned in one step.
                return Description = "";
            }

            // Masks all but the last four characters: "4111222233334444" becomes
            // "************4444". Four or fewer characters show only "****".
            return Description = CardNumber.Length > 4 ? new string('*', CardNumber.Length - 4) + CardNumber.Substring(CardNumber.Length - 4) : "****";
        }
    }
}

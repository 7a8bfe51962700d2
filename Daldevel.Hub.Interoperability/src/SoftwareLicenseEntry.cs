/*
 * Represents a software license record and maps each of its fifteen properties to and from an
 * AssetEntry property whose key is the member's PropertyDefinitionKey value. The AssetEntry
 * constructor switches on each incoming key and takes the first value from the typed collection
 * that matches the member's type. ToAsset emits all fifteen properties in declaration order, each
 * with its matching AssetPropertyType. UpdateDescription uses the Version string as the entry's
 * short description.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Cryptography;
using Daldevel.Hub.Interoperability.Entities.Instances;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    [EntryDefinitionKey(EntryDefinitionKey = "!SoftwareLicense")]
    public class SoftwareLicenseEntry : HubEntry
    {
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Software")]
        public string Software { get; set; }

        /// <summary>
        /// Only Version starts as an empty string; UpdateDescription copies it into Description, so
        /// a new entry gets "" there instead of null.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Version")]
        public string Version { get; set; } = "";

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Build")]
        public string Build { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!LicensedTo")]
        public string LicensedTo { get; set; }

        /// <summary>
        /// Stored as long to match the IntegerValues read and the long[] written for
        /// "!LicenseCount".
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!LicenseCount")]
        public long LicenseCount { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Licenses")]
        public string Licenses { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!AssociatedEmail")]
        public string AssociatedEmail { get; set; }

        /// <summary>
        /// Unset dates stay at DateTime.MinValue, and ToAsset still writes that value out.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!PurchaseDate")]
        public DateTime PurchaseDate { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!RenewalDate")]
        public DateTime RenewalDate { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Language")]
        public string Language { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Manufacturer")]
        public string Manufacturer { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!Supplier")]
        public string Supplier { get; set; }

        /// <summary>
        /// Both flags default to false and are always written, so an absent flag and a false one
        /// look the same after a round trip.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Subscription")]
        public bool Subscription { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!AutoRenewal")]
        public bool AutoRenewal { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!DownloadUrl")]
        public string DownloadUrl { get; set; }

        public SoftwareLicenseEntry() : base()
        {
            // Reads "!SoftwareLicense" from this class's attribute, so the key is declared in one
            // place.
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        /// <summary>
        /// Sets none of the license fields, so they keep their initial values: Version "", the
        /// other strings null, dates MinValue, flags false and count 0.
        /// </summary>
        public SoftwareLicenseEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
        }

        public SoftwareLicenseEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // The lambda always returns true, so All walks every property instead of stopping at
            // the first one.
            assetEntry.Properties.All((AssetProperty p) =>
            {
                // With no default case, keys not listed here are ignored, and if a key repeats,
                // its last occurrence wins. Each First call throws when the matching value
                // collection is empty.
                switch (p.PropertyDefinitionKey)
                {
                    case "!Software":
                        Software = p.StringValues.First();
                        break;

                    case "!Version":
                        Version = p.StringValues.First();
                        break;

                    case "!Build":
                        Build = p.StringValues.First();
                        break;

                    case "!LicensedTo":
                        LicensedTo = p.StringValues.First();
                        break;

                    case "!LicenseCount":
                        // Count, dates and flags each read their own typed collection, matching
                        // the AssetPropertyType that ToAsset writes for them.
                        LicenseCount = p.IntegerValues.First();
                        break;
                    
                    case "!Licenses":
                        Licenses = p.StringValues.First();
                        break;

                    case "!AssociatedEmail":
                        AssociatedEmail = p.StringValues.First();
                        break;

                    case "!PurchaseDate":
                        PurchaseDate = p.DateValues.First();
                        break;

                    case "!RenewalDate":
                        RenewalDate = p.DateValues.First();
                        break;

                    case "!Language":
                        Language = p.StringValues.First();
                        break;

                    case "!Manufacturer":
                        Manufacturer = p.StringValues.First();
                        break;

                    case "!Supplier":
                        Supplier = p.StringValues.First();
                        break;

                    case "!Subscription":
                        Subscription = p.BooleanValues.First();
                        break;

                    case "!AutoRenewal":
                        AutoRenewal = p.BooleanValues.First();
                        break;
                    
                    case "!DownloadUrl":
                        DownloadUrl = p.StringValues.First();
                        break;
                }

                return true;
            });
        }

        public override string GetEntryTypeName()
        {
            return "Software License";
        }

        public override AssetEntry ToAsset()
        {
            var asset = base.ToAsset();

            // Every member is emitted even when null, as a one-element array holding null, so each
            // key written here has a first value to read back.
            var propertyList = new List<AssetProperty>()
            {
                new AssetProperty("!Software", AssetPropertyType.String, new string[] { Software }),
                new AssetProperty("!Version", AssetPropertyType.String, new string[] { Version }),
                new AssetProperty("!Build", AssetPropertyType.String, new string[] { Build }),
                new AssetProperty("!LicensedTo", AssetPropertyType.String, new string[] { LicensedTo }),
                new AssetProperty("!LicenseCount", AssetPropertyType.Integer, new long[] { LicenseCount }),
                new AssetProperty("!Licenses", AssetPropertyType.String, new string[] { Licenses }),
                new AssetProperty("!AssociatedEmail", AssetPropertyType.String, new string[] { AssociatedEmail }),
                new AssetProperty("!PurchaseDate", AssetPropertyType.Date, new DateTime[] { PurchaseDate }),
                new AssetProperty("!RenewalDate", AssetPropertyType.Date, new DateTime[] { RenewalDate }),
                new AssetProperty("!Language", AssetPropertyType.String, new string[] { Language }),
                new AssetProperty("!Manufacturer", AssetPropertyType.String, new string[] { Manufacturer }),
                new AssetProperty("!Supplier", AssetPropertyType.String, new string[] { Supplier }),
                new AssetProperty("!Subscription", AssetPropertyType.Boolean, new bool[] { Subscription }),
                new AssetProperty("!AutoRenewal", AssetPropertyType.Boolean, new bool[] { AutoRenewal }),
                new AssetProperty("!DownloadUrl", AssetPropertyType.String, new string[] { DownloadUrl })
            };
            // Replaces whatever Properties array base.ToAsset set with the fifteen license
            // properties.
            asset.Properties = propertyList.ToArray();

            return asset;
        }

        public override string UpdateDescription()
        {
            // Returns the value it assigns: a Version of "2.1" gives a Description of "2.1", and a
            // null Version makes Description null.
            return Description = Version;
        }
    }
}

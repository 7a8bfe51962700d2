/*
 * Represents a driver license as a hub entry holding a license number and an expiration date,
 * converting both to and from keyed asset properties. The number is written as a protected string,
 * and UpdateDescription shows it masked.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    [EntryDefinitionKey(EntryDefinitionKey = "!DriverLicense")]
    public class DriverLicenseEntry : HubEntry
    {
        // Properties

        [PropertyDefinitionKey(PropertyDefinitionKey = "!LicenseNumber")]
        public string LicenseNumber
        {
            get; set;
        }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ExpirationDate")]
        public DateTime ExpirationDate
        {
            get; set;
        }

        // Constructors

        public DriverLicenseEntry()
        {
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        public DriverLicenseEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
            
        }

        public DriverLicenseEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // Only the two known keys are read and any other key is skipped; First requires each
            // matched property to carry at least one value.
            assetEntry.Properties.All(p =>
            {
                switch (p.PropertyDefinitionKey)
                {
                    case "!LicenseNumber":
                        LicenseNumber = p.StringValues.First();
                        break;
                    case "!ExpirationDate":
                        ExpirationDate = p.DateValues.First();
                        break;
                }
                return true;
            });
        }

        // Methods

        public override string GetEntryTypeName()
        {
            return "Driver License";
        }

        public override AssetEntry ToAsset()
        {
            var assetEntry = base.ToAsset();
            // Sends the current Description, which UpdateDescription sets to the masked number.
            assetEntry.Description = Description;

            var properties = new List<AssetProperty>()
            {
                new AssetProperty("!LicenseNumber", AssetPropertyType.ProtectedString, new string[] { LicenseNumber }),
            };

            // DateTime.MinValue, the default of an unset date, means no expiration date, so the
            // property is omitted; reading such an asset back leaves ExpirationDate at MinValue.
            if (ExpirationDate != DateTime.MinValue)
            {
                properties.Add(new AssetProperty("!ExpirationDate", AssetPropertyType.Date, new DateTime[] { ExpirationDate }));
            }

            assetEntry.Properties = properties.ToArray();
            return assetEntry;
        }

        public override string UpdateDescription()
        {
            if (string.IsNullOrEmpty(LicenseNumber))
            {
                return Description = "";
            }

            // Remove drops the last 8 characters and eight asterisks replace them, so "AB12345678"
            // becomes "AB********". A number of 8 characters or fewer is shown as "********", so
            // its length is not revealed.
            return Description = LicenseNumber.Length > 8 ? LicenseNumber.Remove(LicenseNumber.Length - 8, 8) + "********" : "********";
        }
    }
}

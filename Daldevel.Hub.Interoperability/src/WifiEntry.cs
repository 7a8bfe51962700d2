/*
 * Converts a wireless router entry to and from AssetEntry using nine string or integer property
 * keys. The AssetEntry constructor fills the matching properties, and ToAsset writes all nine back
 * as single-value properties, flagging the three password fields as Protected. UpdateDescription
 * uses the network name. No credential fields are set here, so assetEntry.Credentials stays as
 * base.ToAsset returned it.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
	[EntryDefinitionKey(EntryDefinitionKey = "!Wifi")]
    public class WifiEntry : HubEntry
    {
        /// <summary>
        /// Apart from NetworkName, the string settings have no initializer and stay null until an
        /// asset supplies them; ToAsset then writes an array that holds null.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!StationName")]
        public string StationName { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!WSecurity")]
        public long WirelessSecurity { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!StationPwd")]
        public string StationPassword { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!WPwd")]
        public string WirelessNetworkPassword { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!IPAddress")]
        public string IPAddress { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!APwd")]
        public string AttachStoragePassword { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!AirportID")]
        public string AirportID { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!SupportPhone")]
        public string SupportPhone { get; set; }

        /// <summary>
        /// Starts as an empty string, so a new entry's description is empty rather than null.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Network")]
        public string NetworkName { get; set; } = "";

        public WifiEntry() : base()
        {
            // Reads the key from this class's own attribute by reflection; the attribute must stay
            // on the class for construction to succeed.
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        /// <summary>
        /// Leaves every wireless setting at its default, because only the base class reads the
        /// summary.
        /// </summary>
        public WifiEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
        }

        public WifiEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // The lambda returns true for every property, so All walks the whole array. Unmatched
            // keys are skipped, and a repeated key keeps its last value.
            _ = assetEntry.Properties.All(p =>
            {
                switch (p.PropertyDefinitionKey)
                {
                    case "!StationName":
                        // First throws InvalidOperationException when the values array is empty,
                        // which stops construction.
                        StationName = p.StringValues.First();
                        break;
                    case "!WSecurity":
                        // Kept as a long, matching the Integer type flag that ToAsset writes for
                        // this key.
                        WirelessSecurity = p.IntegerValues.First();
                        break;
                    case "!StationPwd":
                        StationPassword = p.StringValues.First();
                        break;
                    case "!WPwd":
                        WirelessNetworkPassword = p.StringValues.First();
                        break;
                    case "!IPAddress":
                        IPAddress = p.StringValues.First();
                        break;
                    case "!APwd":
                        AttachStoragePassword = p.StringValues.First();
                        break;
                    case "!AirportID":
                        AirportID = p.StringValues.First();
                        break;
                    case "!SupportPhone":
                        SupportPhone = p.StringValues.First();
                        break;
                    case "!Network":
                        NetworkName = p.StringValues.First();
                        break;
                }
                return true;
            });
        }

        public override string GetEntryTypeName()
        {
            return "Wireless Router";
        }

        public override AssetEntry ToAsset()
        {
            AssetEntry assetEntry = base.ToAsset();

            List<AssetProperty> properties;

            // Each value goes into a one-element array under the same key the constructor reads.
            // The Protected flag marks the station, wireless and storage passwords, and the other
            // values are plain strings.
            properties = new List<AssetProperty>
            {
                new AssetProperty("!StationName", AssetPropertyType.String | AssetPropertyType.MultiString, new string[] { StationName }),
                new AssetProperty("!WSecurity", AssetPropertyType.Integer | AssetPropertyType.MultiInteger, new long[] { WirelessSecurity }),
                new AssetProperty("!StationPwd", AssetPropertyType.String | AssetPropertyType.MultiString | AssetPropertyType.Protected, new string[] { StationPassword }),
                new AssetProperty("!WPwd", AssetPropertyType.String | AssetPropertyType.MultiString | AssetPropertyType.Protected, new string[] { WirelessNetworkPassword }),
                new AssetProperty("!IPAddress", AssetPropertyType.String | AssetPropertyType.MultiString, new string[] { IPAddress }),
                new AssetProperty("!APwd", AssetPropertyType.String | AssetPropertyType.MultiString | AssetPropertyType.Protected, new string[] { AttachStoragePassword }),
                new AssetProperty("!AirportID", AssetPropertyType.String | AssetPropertyType.MultiString, new string[] { AirportID }),
                new AssetProperty("!SupportPhone", AssetPropertyType.String | AssetPropertyType.MultiString, new string[] { SupportPhone }),
                new AssetProperty("!Network", AssetPropertyType.String | AssetPropertyType.MultiString, new string[] { NetworkName }),
            };

            // Replaces the properties from base.ToAsset with exactly these nine.
            assetEntry.Properties = properties.ToArray();

            return assetEntry;
        }

        public override string UpdateDescription()
        {
            // Stores the network name as the description and returns it; after an asset import
            // this is whatever "!Network" held.
            return Description = NetworkName;
        }
    }
}

/*
 * Converts one SSH port forward between its embedded Hub record and typed fields. The constructor
 * reads the record's properties by their "!"-prefixed keys and takes the first value of the
 * matching kind. ToEmbeddedEntry writes the same five keys back with kinds the constructor reads,
 * so a forward survives the round trip.
 */
using System.Linq;
using Daldevel.Hub.Interoperability.Common;

namespace Daldevel.Hub.Interoperability.Entities.Entries.Property
{
    /// <summary>
    /// One SSH port forward, carried in its entry as an embedded record.
    /// </summary>
    public class PropPortForward
    {
        public PropPortForward()
        {
        }

        public PropPortForward(AssetEmbeddedOrReferencedEntry entry)
        {
            // All only serves to visit every property: the lambda returns true each time, so no
            // property stops the loop. Unlisted keys are ignored, fields whose key is absent keep
            // 0 or null, and if a key repeats, the later property wins.
            entry.EmbeddedEntry.Properties.All(p =>
            {
                switch (p.PropertyDefinitionKey)
                {
                    case "!Mode":
                        // First throws InvalidOperationException when the property's integer array
                        // is empty.
                        Mode = p.IntegerValues.First();
                        break;
                    case "!SourceHost":
                        SourceHost = p.StringValues.First();
                        break;
                    case "!SourcePort":
                        SourcePort = p.IntegerValues.First();
                        break;
                    case "!DestHost":
                        DestinationHost = p.StringValues.First();
                        break;
                    case "!DestPort":
                        DestinationPort = p.IntegerValues.First();
                        break;
                }
                return true;
            });
        }

        public long Mode { get; set; }
        public string SourceHost { get; set; }
        public long SourcePort { get; set; }
        public string DestinationHost { get; set; }
        public long DestinationPort { get; set; }

        public AssetEntry ToEmbeddedEntry()
        {
            // Mode is written as an integer enum and both ports as Port, which includes the
            // Integer bit, so their values sit in IntegerValues where the constructor reads them.
            // The hosts go to StringValues.
            return new AssetEntry
            {
                Properties = new[]
                {
                    new AssetProperty("!Mode", AssetPropertyType.Integer | AssetPropertyType.Enum, Mode),
                    new AssetProperty("!SourceHost", AssetPropertyType.String, SourceHost),
                    new AssetProperty("!SourcePort", AssetPropertyType.Port, SourcePort),
                    new AssetProperty("!DestHost", AssetPropertyType.String, DestinationHost),
                    new AssetProperty("!DestPort", AssetPropertyType.Port, DestinationPort)
                }
            };
        }
    }
}

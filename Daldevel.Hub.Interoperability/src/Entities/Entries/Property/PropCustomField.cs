/*
 * Reads a website entry's custom field from an embedded record, taking the first string of its
 * "!Name" and "!Value" properties.
 */
using System.Linq;
using Daldevel.Hub.Interoperability.Common;

namespace Daldevel.Hub.Interoperability.Entities.Entries.Property
{
    /// <summary>
    /// A named value a website entry carries as an embedded record.
    /// </summary>
    public class PropCustomField
    {
        public PropCustomField(AssetEmbeddedOrReferencedEntry entry)
        {
            // The embedded entry must be present; a missing property or one with no strings leaves
            // Name or Value null.
            Name = entry.EmbeddedEntry.Properties.FirstOrDefault(p => p.PropertyDefinitionKey == "!Name")?.StringValues.FirstOrDefault();
            Value = entry.EmbeddedEntry.Properties.FirstOrDefault(p => p.PropertyDefinitionKey == "!Value")?.StringValues.FirstOrDefault();
        }

        public string Name { get; set; }
        public string Value { get; set; }
    }
}

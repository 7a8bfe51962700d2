/*
 * Holds one keyed entry setting. Each typed constructor fills only the array of its value kind,
 * and the other arrays keep their empty, non-null defaults.
 */
using System;

namespace Daldevel.Hub.Interoperability.Common
{
    /// <summary>
    /// One keyed setting of an entry. The values sit in the array of their kind; Type tells the Hub
    /// how to show and protect them.
    /// </summary>
    public class AssetProperty
    {
        public AssetProperty(string propertyDefinitionKey, AssetPropertyType type, params string[] values)
            : this(propertyDefinitionKey, type) => StringValues = values;

        /// <summary>
        /// PropPortForward passes its long fields here. A single string variable that is null still
        /// goes to the string overload as a one-element array holding null.
        /// </summary>
        public AssetProperty(string propertyDefinitionKey, AssetPropertyType type, params long[] values)
            : this(propertyDefinitionKey, type) => IntegerValues = values;

        public AssetProperty(string propertyDefinitionKey, AssetPropertyType type, params bool[] values)
            : this(propertyDefinitionKey, type) => BooleanValues = values;

        public AssetProperty(string propertyDefinitionKey, AssetPropertyType type, params DateTime[] values)
            : this(propertyDefinitionKey, type) => DateValues = values;

        /// <summary>
        /// The type is zero here, so it has no kind bit, and HubEntry's secret mask never matches
        /// an embedded-entry property.
        /// </summary>
        public AssetProperty(string propertyDefinitionKey, params AssetEmbeddedOrReferencedEntry[] entries)
            : this(propertyDefinitionKey, default(AssetPropertyType)) => Entries = entries;

        /// <summary>
        /// Every public constructor runs this first and then assigns its array, so the key and type
        /// are set before the values.
        /// </summary>
        private AssetProperty(string propertyDefinitionKey, AssetPropertyType type)
        {
            PropertyDefinitionKey = propertyDefinitionKey;
            Type = type;
        }

        public string PropertyDefinitionKey { get; set; }
        public AssetPropertyType Type { get; set; }
        public string[] StringValues { get; set; } = new string[0];
        public long[] IntegerValues { get; set; } = new long[0];
        public bool[] BooleanValues { get; set; } = new bool[0];
        public DateTime[] DateValues { get; set; } = new DateTime[0];
        public AssetEmbeddedOrReferencedEntry[] Entries { get; set; } = new AssetEmbeddedOrReferencedEntry[0];
    }
}

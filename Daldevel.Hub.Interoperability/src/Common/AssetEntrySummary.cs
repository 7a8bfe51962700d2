using System;

namespace Daldevel.Hub.Interoperability.Common
{
    /// <summary>
    /// The fields a Hub list returns for an entry.
    /// </summary>
    public class AssetEntrySummary
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string EntryDefinitionKey { get; set; }
    }
}

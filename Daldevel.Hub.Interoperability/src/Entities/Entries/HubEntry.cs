using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Instances;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    /// <summary>
    /// A typed entry over the Hub's generic record. This base carries the fields every type shares;
    /// each type maps its own settings to and from the record's properties.
    /// </summary>
    public abstract class HubEntry
    {
        private const AssetPropertyType Secret = AssetPropertyType.Protected | AssetPropertyType.Password | AssetPropertyType.Masked;

        protected HubEntry()
        {
        }

        protected HubEntry(AssetEntrySummary assetEntrySummary)
        {
            ID = assetEntrySummary.ID;
            Name = assetEntrySummary.Name;
            Description = assetEntrySummary.Description;
            EntryDefinitionKey = assetEntrySummary.EntryDefinitionKey;
        }

        protected HubEntry(AssetEntry assetEntry) : this((AssetEntrySummary)assetEntry)
        {
            if (assetEntry.Credentials != null)
                Credential = new HubCredential(assetEntry.Credentials);
        }

        public Guid ID { get; set; }
        public string EntryDefinitionKey { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public HubCredential Credential { get; set; } = new HubCredential();

        public abstract string GetEntryTypeName();

        /// <summary>
        /// The shared fields only; each type adds its properties and credentials.
        /// </summary>
        public virtual AssetEntry ToAsset()
        {
            return new AssetEntry
            {
                ID = ID,
                Name = Name,
                Description = Description,
                EntryDefinitionKey = EntryDefinitionKey
            };
        }

        public virtual string UpdateDescription()
        {
            return Description;
        }

        /// <summary>
        /// Encrypts each text setting the type writes as protected, password or masked.
        /// </summary>
        public virtual void Encrypt(HubInstance instance)
        {
            TransformSecrets(instance.Encrypt);
        }

        public virtual void Decrypt(HubInstance instance)
        {
            TransformSecrets(instance.Decrypt);
        }

        private void TransformSecrets(Func<string, string> transform)
        {
            var keys = new HashSet<string>(ToAsset().Properties.Where(p => (p.Type & Secret) != 0).Select(p => p.PropertyDefinitionKey));
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                string key = property.GetCustomAttribute<PropertyDefinitionKeyAttribute>()?.PropertyDefinitionKey;
                if (property.PropertyType == typeof(string) && key != null && keys.Contains(key))
                    property.SetValue(this, transform((string)property.GetValue(this)));
            }
        }
    }
}

/*
 * Wraps login credentials as a hub entry whose data lives in the inherited Credential object
 * rather than in keyed properties. ToAsset copies its username, password, domain and password
 * quality into AssetCredentials, and Encrypt and Decrypt hand that object to the HubInstance.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Instances;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    [EntryDefinitionKey(EntryDefinitionKey = "!Credentials")]
    public class CredentialEntry : HubEntry
    {
        // Constructors

        public CredentialEntry()
        {
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        public CredentialEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {

        }

        public CredentialEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            
        }

        // Methods

        public override string GetEntryTypeName()
        {
            return "Credential";
        }

        public override AssetEntry ToAsset()
        {
            var assetEntry = base.ToAsset();
            // Credential must be non-null here, as this method reads its members without checking
            // it.
            assetEntry.Credentials = new AssetCredentials()
            {
                Username = Credential.Username, 
                Password = Credential.Password, 
                Domain = Credential.Domain,
                PasswordQuality = Credential.PasswordQuality
            };

            return assetEntry;
        }

        public override string UpdateDescription()
        {
            // Without a username, "" is returned but Description is left as it was; only the
            // non-empty path assigns it.
            if (Credential != null && !string.IsNullOrEmpty(Credential.Username))
            {
                return Description = Credential.Username;
            }

            return "";
        }

        public override void Encrypt(HubInstance instance)
        {
           Credential.Encrypt(instance);
        }

        public override void Decrypt(HubInstance instance)
        {
            Credential.Decrypt(instance);
        }
    }
}

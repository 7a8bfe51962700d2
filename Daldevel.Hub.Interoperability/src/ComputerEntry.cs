/*
 * Converts a computer hub entry, whose only field is the host name, to and from the generic
 * AssetEntry form under the "!Hostname" key. It also copies credential settings, including
 * password template choices, into the asset and passes the hub instance to Credential for
 * encryption.
 */
using System.Linq;
using System.Reflection;
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Instances;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
	[EntryDefinitionKey(EntryDefinitionKey = "!Host")]
	public class ComputerEntry : HubEntry
	{
		/// <summary>
		/// Gets "!Host" from the class attribute; without that attribute this constructor throws
		/// NullReferenceException.
		/// </summary>
		public ComputerEntry()
        {
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }
		public ComputerEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
		{

		}

		/// <summary>
		/// Reads only "!Hostname"; other keys are skipped.
		/// </summary>
		public ComputerEntry(AssetEntry assetEntry) : base(assetEntry)
		{
			// For duplicate "!Hostname" properties the last one wins. An empty string array makes
			// First throw.
			assetEntry.Properties.All(p =>
			{
				switch(p.PropertyDefinitionKey)
				{
					case "!Hostname":
						Computer = p.StringValues.First();
						break;
					default:
						break;
				}
				return true;
			});
		}

		#region Properties
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Hostname")]
        public string Computer { get; set; } = "";
		#endregion

		public override string GetEntryTypeName()
		{
			return "Computer";
		}

		public override AssetEntry ToAsset()
		{
			var entry = base.ToAsset();

			// The password template is sent as a summary holding only its ID, together with the
			// enforcement and selection values taken from Credential.
			entry.Credentials = new AssetCredentials
			{
				Username = Credential.Username,
				Password = Credential.Password,
				Domain = Credential.Domain,
				PasswordQuality = Credential.PasswordQuality,
				PasswordTemplate = new AssetPasswordTemplateSummary
				{
					ID = Credential.PasswordTemplateID
				},
				PasswordTemplateEnforcement = Credential.passwordTemplateEnforcementEnum,
                PasswordTemplateSelection = Credential.PasswrodTemplateSelectionEnum
            };

			if (Credential.SourceCredentialID != System.Guid.Empty)
			{
                entry.Credentials.Source = AssetCredentialsSource.LinkedCredentials;
                entry.Credentials.SourceEntry = new AssetEntrySummary
				{
					ID = Credential.SourceCredentialID
				};
			}

			// The host name is written with the Host property type rather than Text, and this
			// array replaces any properties set by base.ToAsset.
			entry.Properties = new System.Collections.Generic.List<AssetProperty>
			{
				new AssetProperty("!Hostname", AssetPropertyType.Host, new[] { Computer })
            }.ToArray();

			return entry;
		}

		/// <summary>
		/// The description becomes the host name, and the "" default keeps it non-null.
		/// </summary>
		public override string UpdateDescription()
		{
			return Description = Computer;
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

/*
 * Converts a command-line hub entry to and from the generic AssetEntry form. The AssetEntry
 * constructor reads each known property key into a typed field, and ToAsset writes those fields
 * back out under the same keys, along with credential data. Each key string appears in three
 * places: the attribute, the constructor's switch and the ToAsset list. A new field needs all
 * three before it survives a round trip. Credential secrets are handled only through Encrypt and
 * Decrypt, which pass the hub instance on to the Credential object.
 */
using System.Linq;
using System.Reflection;
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Instances;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
	/// <summary>
	/// The parameterless constructor reads this value back by reflection, so changing it changes
	/// the EntryDefinitionKey of every entry built that way.
	/// </summary>
	[EntryDefinitionKey(EntryDefinitionKey = "!CommandLine")]
	public class CommandLineEntry : HubEntry
	{
		/// <summary>
		/// GetCustomAttribute returns null when the attribute is missing, so this class must keep
		/// its EntryDefinitionKey attribute or this constructor throws NullReferenceException.
		/// </summary>
		public CommandLineEntry()
        {
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }
		/// <summary>
		/// No properties are read here, so every field keeps its default: Host is "", the other
		/// strings are null, numbers are 0 and flags are false.
		/// </summary>
		public CommandLineEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {

        }

		public CommandLineEntry(AssetEntry assetEntry) : base(assetEntry)
		{
			// All is used as a loop. The lambda returns true for every property, so each property
			// is visited in turn. If a key appears twice, the later property overwrites the
			// earlier value.
			assetEntry.Properties.All(p =>
			{
				// Each case takes First() of the value array that matches the field's type, and
				// any values past the first are ignored. An empty array makes First throw
				// InvalidOperationException, so a known key must carry at least one value.
				switch (p.PropertyDefinitionKey)
				{
					case "!Host":
						Host = p.StringValues.First();
						break;
					case "!Run":
						Run = p.StringValues.First();
						break;
					case "!UseDefaultWD":
						UseDefaultWorkingDirectory = p.BooleanValues.First();
						break;
					// The key is spelled "!WorkingDirec" here, in the attribute and in ToAsset; it
					// must stay identical in all three places or the working directory is lost on
					// reading.
					case "!WorkingDirec":
						WorkingDirectory = p.StringValues.First();
						break;
					case "!ProcessName":
						ProcessName = p.StringValues.First();
						break;
					case "!EmbeddedWait":
						EmbeddedWaitTime = p.IntegerValues.First();
						break;
					case "!CaptureOutMode":
						CaptureOutMode = p.IntegerValues.First();
						break;
					case "!Param1DataType":
						Param1DataType = p.IntegerValues.First();
						break;
					case "!Param2DataType":
						Param2DataType = p.IntegerValues.First();
						break;
					case "!Param3DataType":
						Param3DataType = p.IntegerValues.First();
						break;
					case "!Param4DataType":
						Param4DataType = p.IntegerValues.First();
						break;
					case "!Param5DataType":
						Param5DataType = p.IntegerValues.First();
						break;
					case "!Param1Default":
						Param1Default = p.StringValues.First();
						break;
					case "!Param2Default":
						Param2Default = p.StringValues.First();
						break;
					case "!Param3Default":
						Param3Default = p.StringValues.First();
						break;
					case "!Param4Default":
						Param4Default = p.StringValues.First();
						break;
					case "!Param5Default":
						Param5Default = p.StringValues.First();
						break;
					case "!Param1Label":
						Param1Label = p.StringValues.First();
						break;
					case "!Param2Label":
						Param2Label = p.StringValues.First();
						break;
					case "!Param3Label":
						Param3Label = p.StringValues.First();
						break;
					case "!Param4Label":
						Param4Label = p.StringValues.First();
						break;
					case "!Param5Label":
						Param5Label = p.StringValues.First();
						break;
					case "!ExecMode":
						ExecMode = p.IntegerValues.First();
						break;
					case "!CaptureOutFP":
						CaptureOutFP = p.StringValues.First();
						break;
					case "!RunAsAdmin":
						RunAsAdmin = p.BooleanValues.First();
						break;
					case "!Run64Bits":
						Run64Bits = p.BooleanValues.First();
						break;
					case "!UseShellExec":
						UseShellExec = p.BooleanValues.First();
						break;
					case "!CmdLineWaitExit":
						CmdLineWaitExit = p.BooleanValues.First();
						break;
					case "!RunAsUserName":
						RunAsUserName = p.StringValues.First();
						break;
					case "!RunAsDomain":
						RunAsDomain = p.StringValues.First();
						break;
					case "!RunAsPromptCred":
						RunAsPromptCred = p.BooleanValues.First();
						break;
					case "!CredentialSrc":
						CredentialSrc = p.IntegerValues.First();
						break;
					case "!NetOnly":
						NetOnly = p.BooleanValues.First();
						break;
					default:
						// Unknown keys are skipped.
						break;
				}
				// Returning false would end All early and leave the remaining properties unread.
				return true;
			});
		}

		#region Properties
		/// <summary>
		/// Host starts as an empty string rather than null, so UpdateDescription gives "" for an
		/// entry that never received a host.
		/// </summary>
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Host")]
        public string Host { get; set; } = "";
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Run")]
        public string Run { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!CaptureOutMode")]
        public long CaptureOutMode { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!UseDefaultWD")]
        public bool UseDefaultWorkingDirectory { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!WorkingDirec")]
        public string WorkingDirectory { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!ProcessName")]
        public string ProcessName { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!EmbeddedWait")]
        public long EmbeddedWaitTime { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param1DataType")]
        public long Param1DataType { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param2DataType")]
        public long Param2DataType { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param3DataType")]
        public long Param3DataType { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param4DataType")]
        public long Param4DataType { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param5DataType")]
        public long Param5DataType { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param1Default")]
        public string Param1Default { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param2Default")]
        public string Param2Default { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param3Default")]
        public string Param3Default { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param4Default")]
        public string Param4Default { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param5Default")]
        public string Param5Default { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param1Label")]
        public string Param1Label { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param2Label")]
        public string Param2Label { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param3Label")]
        public string Param3Label { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param4Label")]
        public string Param4Label { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Param5Label")]
        public string Param5Label { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!ExecMode")]
        public long ExecMode { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!CaptureOutFP")]
        public string CaptureOutFP { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!RunAsAdmin")]
        public bool RunAsAdmin { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!Run64Bits")]
        public bool Run64Bits { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!UseShellExec")]
        public bool UseShellExec { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!CmdLineWaitExit")]
        public bool CmdLineWaitExit { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!RunAsUserName")]
        public string RunAsUserName { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!RunAsDomain")]
        public string RunAsDomain { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!RunAsPromptCred")]
        public bool RunAsPromptCred { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!CredentialSrc")]
        public long CredentialSrc { get; set; }
		[PropertyDefinitionKey(PropertyDefinitionKey = "!NetOnly")]
        public bool NetOnly { get; set; }
		#endregion

		/// <summary>
		/// A fixed display name for the entry type; it does not depend on any field.
		/// </summary>
		public override string GetEntryTypeName()
		{
			return "Command Line";
		}

		/// <summary>
		/// Starts from the base asset, then adds credentials and the full property set. Assigning
		/// Properties below replaces whatever base.ToAsset put there.
		/// </summary>
		public override AssetEntry ToAsset()
		{
			AssetEntry entry = base.ToAsset();

			// Only username, password, domain and password quality are copied into the new
			// AssetCredentials; no password template data is set for this entry type.
			entry.Credentials = new AssetCredentials
			{
				Username = Credential.Username,
				Password = Credential.Password,
				Domain = Credential.Domain,
				PasswordQuality = Credential.PasswordQuality
			};

			// Guid.Empty means no linked credential. Any other ID marks the credentials as linked
			// and points to the source entry through a summary that holds only that ID.
			if (Credential.SourceCredentialID != System.Guid.Empty)
			{
                entry.Credentials.Source = AssetCredentialsSource.LinkedCredentials;
                entry.Credentials.SourceEntry = new AssetEntrySummary
				{
					ID = Credential.SourceCredentialID
				};
			}

			// Every key is written even when its field is null, zero or false, so each key the
			// constructor reads is always present in the output. The constructor matches by key,
			// so the order of this list does not affect reading.
			var p = new System.Collections.Generic.List<AssetProperty>
			{
				new AssetProperty("!Host", AssetPropertyType.Text, new[] { Host }),
				new AssetProperty("!Run", AssetPropertyType.Text, new[] { Run }),

				new AssetProperty("!UseDefaultWD", AssetPropertyType.Boolean, new[] { UseDefaultWorkingDirectory }),
				new AssetProperty("!WorkingDirec", AssetPropertyType.Text, new[] { WorkingDirectory }),
				new AssetProperty("!ProcessName", AssetPropertyType.Text, new[] { ProcessName }),
				new AssetProperty("!EmbeddedWait", AssetPropertyType.Integer, new[] { EmbeddedWaitTime }),

				new AssetProperty("!Param1DataType", AssetPropertyType.Integer, new[] { Param1DataType }),
				new AssetProperty("!Param2DataType", AssetPropertyType.Integer, new[] { Param2DataType }),
				new AssetProperty("!Param3DataType", AssetPropertyType.Integer, new[] { Param3DataType }),
				new AssetProperty("!Param4DataType", AssetPropertyType.Integer, new[] { Param4DataType }),
				new AssetProperty("!Param5DataType", AssetPropertyType.Integer, new[] { Param5DataType }),

				new AssetProperty("!Param1Default", AssetPropertyType.Text, new[] { Param1Default }),
				new AssetProperty("!Param2Default", AssetPropertyType.Text, new[] { Param2Default }),
				new AssetProperty("!Param3Default", AssetPropertyType.Text, new[] { Param3Default }),
				new AssetProperty("!Param4Default", AssetPropertyType.Text, new[] { Param4Default }),
				new AssetProperty("!Param5Default", AssetPropertyType.Text, new[] { Param5Default }),

				new AssetProperty("!Param1Label", AssetPropertyType.Text, new[] { Param1Label }),
				new AssetProperty("!Param2Label", AssetPropertyType.Text, new[] { Param2Label }),
				new AssetProperty("!Param3Label", AssetPropertyType.Text, new[] { Param3Label }),
				new AssetProperty("!Param4Label", AssetPropertyType.Text, new[] { Param4Label }),
				new AssetProperty("!Param5Label", AssetPropertyType.Text, new[] { Param5Label }),

				new AssetProperty("!CaptureOutMode", AssetPropertyType.Integer, new[] { CaptureOutMode }),
				new AssetProperty("!ExecMode", AssetPropertyType.Integer, new[] { ExecMode }),
				new AssetProperty("!CaptureOutFP", AssetPropertyType.Text, new[] { CaptureOutFP }),
				new AssetProperty("!RunAsAdmin", AssetPropertyType.Boolean, new[] { RunAsAdmin }),
				new AssetProperty("!Run64Bits", AssetPropertyType.Boolean, new[] { Run64Bits }),
				new AssetProperty("!UseShellExec", AssetPropertyType.Boolean, new[] { UseShellExec }),
				new AssetProperty("!CmdLineWaitExit", AssetPropertyType.Boolean, new[] { CmdLineWaitExit }),
				new AssetProperty("!RunAsUserName", AssetPropertyType.Text, new[] { RunAsUserName }),
				new AssetProperty("!RunAsDomain", AssetPropertyType.Text, new[] { RunAsDomain }),
				new AssetProperty("!RunAsPromptCred", AssetPropertyType.Boolean, new[] { RunAsPromptCred }),
				new AssetProperty("!CredentialSrc", AssetPropertyType.Integer, new[] { CredentialSrc }),
				new AssetProperty("!NetOnly", AssetPropertyType.Boolean, new[] { NetOnly })
			};

			entry.Properties = p.ToArray();

			return entry;
		}

		/// <summary>
		/// Assigns Host to Description and returns that same string, so the description is the host
		/// value; an empty Host gives an empty description.
		/// </summary>
		public override string UpdateDescription()
		{
			return Description = Host;
		}

		/// <summary>
		/// Delegates entirely to Credential with the same hub instance; none of this class's own
		/// fields are changed.
		/// </summary>
		public override void Encrypt(HubInstance instance)
		{
			Credential.Encrypt(instance);
		}

		/// <summary>
		/// The counterpart of Encrypt: Credential decrypts using the same hub instance.
		/// </summary>
		public override void Decrypt(HubInstance instance)
		{
			Credential.Decrypt(instance);
		}
	}
}

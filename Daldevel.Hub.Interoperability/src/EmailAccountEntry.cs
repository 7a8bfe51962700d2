/*
 * Converts email account settings between a typed object and a generic AssetEntry that stores
 * named, typed property values. Loading from an AssetEntry walks its properties and copies the
 * first value of each recognised key into the matching typed property. ToAsset goes the other way:
 * it lets the base class build the entry, then rebuilds the property list from the current values.
 * Each key string appears in the attribute, in the switch case and in ToAsset, and all three
 * copies must match or that value is lost on a round trip.
 */
using System ;
using System.Collections.Generic ;
using System.Linq ;
using System.Reflection ;
using Daldevel.Hub.Interoperability.Common ;
using Newtonsoft.Json ;
using Daldevel.Hub.Interoperability.Cryptography ;
using Daldevel.Hub.Interoperability.Attributes ;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    /// <summary>
    /// The parameterless constructor reads this attribute back through reflection, so this key is
    /// the one a freshly created entry gets.
    /// </summary>
    [EntryDefinitionKey(EntryDefinitionKey = "!EmailAccount")]
    public class EmailAccountEntry : HubEntry
    {
        public EmailAccountEntry() : base()
        {
            // GetType() returns the runtime type, so the key comes from whichever attribute that
            // type carries. If the type has none, GetCustomAttribute returns null and this line
            // throws.
            this.EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        /// <summary>
        /// Builds from a summary only. Every email property keeps its default: strings are null
        /// except EmailAddress, which is "", longs are 0 and bools are false.
        /// </summary>
        public EmailAccountEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {
        }

        public EmailAccountEntry(AssetEntry assetEntry)
            : base(assetEntry)
        {
            // All is used here only to iterate. The lambda always returns true, so All never stops
            // early and visits every property, and its bool result is discarded.
            assetEntry.Properties.All(p =>
             {
                 // Keys with no case are ignored. If a key repeats, the later property overwrites
                 // the earlier value. Only the first element of each value list is read, and
                 // First() throws InvalidOperationException when that list is empty.
                 switch (p.PropertyDefinitionKey)
                 {
                     case "!AccountName":
                         AccountName = p.StringValues.First();
                         break;
                     case "!EmailAddress":
                         EmailAddress = p.StringValues.First();
                         break;
                     case "!SMIME":
                         SMIME = p.BooleanValues.First();
                         break;
                     case "!POP3HostName":
                         POP3HostName = p.StringValues.First();
                         break;
                     case "!POP3Port":
                         // Integer values land in long properties. For example, a "!POP3Port"
                         // property with IntegerValues [995] sets POP3Port to 995.
                         POP3Port = p.IntegerValues.First();
                         break;
                     case "!POP3Username":
                         POP3Username = p.StringValues.First();
                         break;
                     // Passwords are read from StringValues exactly like the plain strings, even
                     // though ToAsset tags them as EncryptedString.
                     case "!POP3Password":
                         POP3Password = p.StringValues.First();
                         break;
                     case "!POP3SSL3":
                         POP3SSL3 = p.BooleanValues.First();
                         break;
                     case "!POP3Auth":
                         POP3Auth = p.IntegerValues.First();
                         break;
                     case "!IMAPHostName":
                         IMAPHostName = p.StringValues.First();
                         break;
                     case "!IMAPPort":
                         IMAPPort = p.IntegerValues.First();
                         break;
                     case "!IMAPUsername":
                         IMAPUsername = p.StringValues.First();
                         break;
                     case "!IMAPPassword":
                         IMAPPassword = p.StringValues.First();
                         break;
                     case "!IMAPSSL3":
                         IMAPSSL3 = p.BooleanValues.First();
                         break;
                     case "!IMAPAuth":
                         IMAPAuth = p.IntegerValues.First();
                         break;
                     case "!SMTPHostName":
                         SMTPHostName = p.StringValues.First();
                         break;
                     // This key is spelt the same way in the attribute and in ToAsset, so renaming
                     // it in any one place breaks loading of stored SMTP ports.
                     case "!SMTPPPort":
                         SMTPPPort = p.IntegerValues.First();
                         break;
                     case "!SMTPUsername":
                         SMTPUsername = p.StringValues.First();
                         break;
                     case "!SMTPPassword":
                         SMTPPassword = p.StringValues.First();
                         break;
                     case "!SMTPSSL3":
                         SMTPSSL3 = p.BooleanValues.First();
                         break;
                     case "!SMTPAuth":
                         SMTPAuth = p.IntegerValues.First();
                         break;
                     case "!SMTPReqAuth":
                         SMTPReqAuth = p.BooleanValues.First();
                         break;
                     case "!SMTPSameSetting":
                         SMTPSameSetting = p.BooleanValues.First();
                         break;
                 }

                 return true;
             });
        }


        [PropertyDefinitionKey(PropertyDefinitionKey = "!AccountName")]
        public string AccountName { get; set; }

        /// <summary>
        /// This is the only string with a non-null default, so UpdateDescription yields "" rather
        /// than null on an entry that was never loaded with an address.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!EmailAddress")]
        public string EmailAddress { get; set; } = "";

        [PropertyDefinitionKey(PropertyDefinitionKey = "!SMIME")]
        public bool SMIME { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!POP3HostName")]
        public string POP3HostName { get; set; }

        /// <summary>
        /// Ports are stored as long to match the integer values read in the constructor. ToAsset
        /// writes them back as AssetPropertyType.Integer.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!POP3Port")]
        public long POP3Port { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!POP3Username")]
        public string POP3Username { get; set; }

        /// <summary>
        /// The password text is held as given. Its encrypted form exists only through the
        /// EncryptedString type chosen in ToAsset.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = "!POP3Password")]
        public string POP3Password { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!POP3SSL3")]
        public bool POP3SSL3 { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!POP3Auth")]
        public long POP3Auth { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!IMAPHostName")]
        public string IMAPHostName { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!IMAPPort")]
        public long IMAPPort { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!IMAPUsername")]
        public string IMAPUsername { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!IMAPPassword")]
        public string IMAPPassword { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!IMAPSSL3")]
        public bool IMAPSSL3 { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!IMAPAuth")]
        public long IMAPAuth { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!SMTPHostName")]
        public string SMTPHostName { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!SMTPPPort")]
        public long SMTPPPort { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!SMTPUsername")]
        public string SMTPUsername { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!SMTPPassword")]
        public string SMTPPassword { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!SMTPSSL3")]
        public bool SMTPSSL3 { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!SMTPAuth")]
        public long SMTPAuth { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!SMTPReqAuth")]
        public bool SMTPReqAuth { get; set; }

        [PropertyDefinitionKey(PropertyDefinitionKey = "!SMTPSameSetting")]
        public bool SMTPSameSetting { get; set; }

        /// <summary>
        /// Returns a fixed, human-readable name for this entry type.
        /// </summary>
        public override string GetEntryTypeName()
        {
            return "Email Account";
        }

        public override AssetEntry ToAsset()
        {
            // The base class fills the common entry fields first. The assignment below then
            // replaces Properties wholesale, so anything the base placed in Properties is
            // discarded.
            var assetEntry = base.ToAsset();

            // Writes all 23 properties, including nulls and defaults, so a round trip through the
            // AssetEntry constructor restores every field. Passwords use EncryptedString, hosts,
            // names and usernames use String, ports and auth values use Integer, and flags use
            // Boolean.
            assetEntry.Properties = new List<AssetProperty>
            {
                new AssetProperty("!AccountName", AssetPropertyType.String, AccountName),
                new AssetProperty("!EmailAddress", AssetPropertyType.String, EmailAddress),
                new AssetProperty("!SMIME", AssetPropertyType.Boolean, SMIME),
                new AssetProperty("!POP3HostName", AssetPropertyType.String, POP3HostName),
                new AssetProperty("!POP3Port", AssetPropertyType.Integer, POP3Port),
                new AssetProperty("!POP3Username", AssetPropertyType.String, POP3Username),
                new AssetProperty("!POP3Password", AssetPropertyType.EncryptedString, POP3Password),
                new AssetProperty("!POP3SSL3", AssetPropertyType.Boolean, POP3SSL3),
                new AssetProperty("!POP3Auth", AssetPropertyType.Integer, POP3Auth),
                new AssetProperty("!IMAPHostName", AssetPropertyType.String, IMAPHostName),
                new AssetProperty("!IMAPPort", AssetPropertyType.Integer, IMAPPort),
                new AssetProperty("!IMAPUsername", AssetPropertyType.String, IMAPUsername),
                new AssetProperty("!IMAPPassword", AssetPropertyType.EncryptedString, IMAPPassword),
                new AssetProperty("!IMAPSSL3", AssetPropertyType.Boolean, IMAPSSL3),
                new AssetProperty("!IMAPAuth", AssetPropertyType.Integer, IMAPAuth),
                new AssetProperty("!SMTPHostName", AssetPropertyType.String, SMTPHostName),
                new AssetProperty("!SMTPPPort", AssetPropertyType.Integer, SMTPPPort),
                new AssetProperty("!SMTPUsername", AssetPropertyType.String, SMTPUsername),
                new AssetProperty("!SMTPPassword", AssetPropertyType.EncryptedString, SMTPPassword),
                new AssetProperty("!SMTPSSL3", AssetPropertyType.Boolean, SMTPSSL3),
                new AssetProperty("!SMTPAuth", AssetPropertyType.Integer, SMTPAuth),
                new AssetProperty("!SMTPReqAuth", AssetPropertyType.Boolean, SMTPReqAuth),
                new AssetProperty("!SMTPSameSetting", AssetPropertyType.Boolean, SMTPSameSetting)
            }.ToArray();

            return assetEntry;
        }

        public override string UpdateDescription()
        {
            // Sets Description to the email address and returns the same value, so Description
            // mirrors EmailAddress every time this is called.
            return Description = EmailAddress;
        }
    }
}

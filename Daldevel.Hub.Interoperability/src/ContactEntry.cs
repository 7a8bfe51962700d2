/*
 * Represents a contact record as a hub entry and converts it to and from the asset form, where
 * each field travels as a keyed AssetProperty. The AssetEntry constructor reads properties by key
 * into the typed fields, and ToAsset writes the same keys back. The two key lists must stay in
 * step for a field to survive a round trip. Two fields start with defaults, an empty job title and
 * the country "US", which remain when the incoming asset lacks those keys. UpdateDescription
 * derives the entry's Description from the job title.
 */
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    [EntryDefinitionKey(EntryDefinitionKey = "!Contact")]
    public class ContactEntry : HubEntry
    {
        // Properties

        [PropertyDefinitionKey(PropertyDefinitionKey = "!JobTitle")]
        public string JobTitle
        {
            get; set;
        } = ("");
        /// <summary>
        /// Country defaults to "US" and JobTitle to an empty string. Property initializers run
        /// before any constructor body, so the AssetEntry constructor overwrites them only when the
        /// asset carries the matching key.
        /// </summary>
        [PropertyDefinitionKey(PropertyDefinitionKey = ("!Country"))]
        public string Country
        {
            get; set;
        } = ("US");

        // Constructors

        public ContactEntry()
        {
            // Reads the key from the class's EntryDefinitionKey attribute, so removing that
            // attribute makes GetCustomAttribute return null and this line throw
            // NullReferenceException.
            EntryDefinitionKey = GetType().GetCustomAttribute<EntryDefinitionKeyAttribute>().EntryDefinitionKey;
        }

        /// <summary>
        /// No contact fields are read here, so they keep their initial values: JobTitle "", Country
        /// "US", Gender 0 and the other strings null.
        /// </summary>
        public ContactEntry(AssetEntrySummary assetEntrySummary) : base(assetEntrySummary)
        {

        }

        public ContactEntry(AssetEntry assetEntry) : base(assetEntry)
        {
            // All is used only to visit every property; the lambda always returns true, so it
            // never stops early. Keys not listed in the switch are ignored, and if a key appears
            // twice the later value wins.
            assetEntry.Properties.All(p =>
            {
                // Each matched property must hold at least one value, since First throws
                // InvalidOperationException on an empty sequence. Only the first value is kept, so
                // StringValues ["Ann", "Anna"] makes FirstName "Ann".
                switch (p.PropertyDefinitionKey)
                {
                    case "!FirstName":
                        FirstName = p.StringValues.First();
                        break;
                    // Gender is the one field read from IntegerValues into a long; every other
                    // case reads StringValues.
                    case "!Gender":
                        Gender = p.IntegerValues.First();
                        break;
                    case "!MiddleName":
                        MiddleName = p.StringValues.First();
                        break;
                    case "!Prefix":
                        Prefix = p.StringValues.First();
                        break;
                    case "!LastName":
                        LastName = p.StringValues.First();
                        break;
                    case "!JobTitle":
                        JobTitle = p.StringValues.First();
                        break;
                    case "!CustomerNum":
                        CustomerNum = p.StringValues.First();
                        break;
                    case "!Company":
                        Company = p.StringValues.First();
                        break;
                    case "!Address":
                        Address = p.StringValues.First();
                        break;
                    case "!City":
                        City = p.StringValues.First();
                        break;
                    case "!State":
                        State = p.StringValues.First();
                        break;
                    case "!ZipCode":
                        ZipCode = p.StringValues.First();
                        break;
                    case "!Country":
                        Country = p.StringValues.First();
                        break;
                    case "!Email":
                        Email = p.StringValues.First();
                        break;
                    case "!HomePhone":
                        HomePhone = p.StringValues.First();
                        break;
                    case "!WorkPhone":
                        WorkPhone = p.StringValues.First();
                        break;
                    case "!Mobile":
                        Mobile = p.StringValues.First();
                        break;
                    case "!Fax":
                        Fax = p.StringValues.First();
                        break;
                    case "!Skype":
                        Skype = p.StringValues.First();
                        break;
                    case "!Website":
                        Website = p.StringValues.First();
                        break;
                }
                return true;
            });
        }

        // Properties

        [PropertyDefinitionKey(PropertyDefinitionKey = "!FirstName")]
        public string FirstName { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Gender")]
        public long Gender { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!MiddleName")]
        public string MiddleName { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Prefix")]
        public string Prefix { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!LastName")]
        public string LastName { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!CustomerNum")]
        public string CustomerNum { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Company")]
        public string Company { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Address")]
        public string Address { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!City")]
        public string City { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!State")]
        public string State { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!ZipCode")]
        public string ZipCode { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Email")]
        public string Email { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!HomePhone")]
        public string HomePhone { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!WorkPhone")]
        public string WorkPhone { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Mobile")]
        public string Mobile { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Fax")]
        public string Fax { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Skype")]
        public string Skype { get; set; }
        [PropertyDefinitionKey(PropertyDefinitionKey = "!Website")]
        public string Website { get; set; }

        // Methods

        public override string GetEntryTypeName()
        {
            return "Contact";
        }

        public override AssetEntry ToAsset()
        {
            // Starts from the base conversion, then replaces its Properties wholesale, so any
            // properties the base set are discarded.
            var assetEntry = base.ToAsset();
            // Emits all 20 keys, one value each, even when a field is null; a null string goes out
            // as a one-element array holding null. Gender is the only entry typed
            // AssetPropertyType.Gender and carried as long[].
            assetEntry.Properties = new List<AssetProperty>()
            {
                new AssetProperty("!FirstName", AssetPropertyType.String, new string[] { FirstName }),
                new AssetProperty("!Gender", AssetPropertyType.Gender, new long[] { Gender }),
                new AssetProperty("!MiddleName", AssetPropertyType.String, new string[] { MiddleName }),
                new AssetProperty("!Prefix", AssetPropertyType.String, new string[] { Prefix }),
                new AssetProperty("!LastName", AssetPropertyType.String, new string[] { LastName }),
                new AssetProperty("!JobTitle", AssetPropertyType.String, new string[] { JobTitle }),
                new AssetProperty("!CustomerNum", AssetPropertyType.String, new string[] { CustomerNum }),
                new AssetProperty("!Company", AssetPropertyType.String, new string[] { Company }),
                new AssetProperty("!Address", AssetPropertyType.String, new string[] { Address }),
                new AssetProperty("!City", AssetPropertyType.String, new string[] { City }),
                new AssetProperty("!State", AssetPropertyType.String, new string[] { State }),
                new AssetProperty("!ZipCode", AssetPropertyType.String, new string[] { ZipCode }),
                new AssetProperty("!Country", AssetPropertyType.String, new string[] { Country }),
                new AssetProperty("!Email", AssetPropertyType.String, new string[] { Email }),
                new AssetProperty("!HomePhone", AssetPropertyType.String, new string[] { HomePhone }),
                new AssetProperty("!WorkPhone", AssetPropertyType.String, new string[] { WorkPhone }),
                new AssetProperty("!Mobile", AssetPropertyType.String, new string[] { Mobile }),
                new AssetProperty("!Fax", AssetPropertyType.String, new string[] { Fax }),
                new AssetProperty("!Skype", AssetPropertyType.String, new string[] { Skype }),
                new AssetProperty("!Website", AssetPropertyType.String, new string[] { Website }),
            }.ToArray();

            return assetEntry;
        }

        public override string UpdateDescription()
        {
            // Assigns and returns in one step, so Description mirrors the current job title,
            // including an empty string or null.
            return Description = JobTitle;
        }
    }
}

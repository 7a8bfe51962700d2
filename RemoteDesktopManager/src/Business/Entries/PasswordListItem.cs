/*
 * Describes one account in a credential list. The clear Password is skipped by both serializers
 * and saved only through SafePassword, which EntrySecret protects on write and unprotects on read.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>One account of a credential list entry.</summary>
    public class PasswordListItem
    {
        public string User { get; set; }

        public string Domain { get; set; }

        public string Description { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string Password { get; set; }

        public string SafePassword
        {
            get => EntrySecret.Protect(Password);
            set => Password = EntrySecret.Unprotect(value);
        }
    }
}

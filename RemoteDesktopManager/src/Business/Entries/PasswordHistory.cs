/*
 * Holds one earlier credential set of an entry. Password is kept out of XML and JSON by its ignore
 * attributes, so those serializers store SafePassword instead. SafePassword runs the value through
 * EntrySecret.Protect when written and EntrySecret.Unprotect when read back.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>A former password of an entry, with when and by whom it was replaced.</summary>
    public class PasswordHistory
    {
        public DateTime ModifiedDateTime { get; set; }

        public string ModifiedBy { get; set; }

        public string UserName { get; set; }

        public string Domain { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string Password { get; set; }

        public string SafePassword
        {
            get => EntrySecret.Protect(Password);
            set => Password = EntrySecret.Unprotect(value);
        }

        public PasswordHistory Clone()
        {
            // MemberwiseClone makes a shallow copy. Every field here is a string or a DateTime, so
            // the copy shares no mutable state with the original.
            return (PasswordHistory)MemberwiseClone();
        }
    }
}

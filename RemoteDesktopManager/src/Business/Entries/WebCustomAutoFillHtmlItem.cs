using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>An extra field of a web page filled at login: its control, its value (a secret one kept protected), whether it is asked.</summary>
    public class WebCustomAutoFillHtmlItem
    {
        public string Name { get; set; }

        public string HtmlControlID { get; set; }

        public string FormID { get; set; }

        /// <summary>The input's type ("text", "password", ...).</summary>
        public string InputType { get; set; } = "text";

        /// <summary>True when the value is asked each time.</summary>
        public bool Prompt { get; set; }

        public string Value { get; set; }

        /// <summary>The secret value (password fields), clear in memory.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string SecureValue { get; set; }

        public string SafeSecureValue
        {
            get => EntrySecret.Protect(SecureValue);
            set => SecureValue = EntrySecret.Unprotect(value);
        }

        /// <summary>The value sent: the secret value when there is one, else the value.</summary>
        public string GetResolvedValue()
        {
            return !string.IsNullOrEmpty(SecureValue) ? SecureValue : Value ?? string.Empty;
        }
    }
}

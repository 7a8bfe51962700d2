/*
 * Holds a data entry's content. ConnectionTypes lists the kinds the entry is, and the fields of
 * every kind sit side by side on this one object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The data of a data entry (secure note, software serial, web login, ...); one entry can hold several kinds.</summary>
    public class DataEntryConnection
    {
        public List<DataEntryConnectionTypeInfo> ConnectionTypes { get; set; } = new List<DataEntryConnectionTypeInfo>();

        /// <summary>
        /// Returns a new array on each read and is skipped by the serializers; a null list gives an
        /// empty array, and changing the array leaves ConnectionTypes as it was.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public DataEntryConnectionTypeInfo[] ConnectionTypeInfos => (ConnectionTypes ?? new List<DataEntryConnectionTypeInfo>()).ToArray();

        public DefaultEntryAction DefaultAction { get; set; }

        public string CredentialConnectionID { get; set; }

        public string PrivateVaultSearchString { get; set; }

        public string SendKeyCredentialConnectionID { get; set; }

        public string ClearTextSecureNote { get; set; }

        public string Url { get; set; }

        public string UrlMain { get; set; }

        public WebBrowserExtensionMode WebBrowserExtensionMode { get; set; }

        public bool WebEnableWebBrowserExtension { get; set; }

        public string Software { get; set; }

        public string SoftwareVersion { get; set; }

        public string SoftwareUserName { get; set; }

        public string SoftwareSerials { get; set; }

        /// <summary>
        /// False when the list is null or empty; it matches only on DataEntryConnectionType, so a
        /// kind listed twice still just gives true.
        /// </summary>
        public bool HasType(DataEntryConnectionType type)
        {
            return ConnectionTypes != null && ConnectionTypes.Any(t => t.DataEntryConnectionType == type);
        }
    }
}

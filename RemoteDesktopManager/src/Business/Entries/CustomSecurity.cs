using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>A user's own security settings kept by the data source: the offline mode allowed and his settings.</summary>
    public class CustomSecurity
    {
        private DataSourceUserSettings userSettings;

        public OfflineMode OfflineMode { get; set; }

        /// <summary>The user settings as XML (as stored).</summary>
        public string UserSettingsXml { get; set; }

        [XmlIgnore]
        public DataSourceUserSettings UserSettings
        {
            get
            {
                if (userSettings == null && !string.IsNullOrEmpty(UserSettingsXml))
                {
                    userSettings = SerializationManager.LoadObjectFromString<DataSourceUserSettings>(UserSettingsXml);
                }

                return userSettings;
            }
        }

        public void SetUserSettings(string xml)
        {
            UserSettingsXml = xml;
            userSettings = null;
        }
    }
}

using System;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>Settings of one user in a data source, stored in the data source as XML.</summary>
    [Serializable]
    public class DataSourceUserSettings
    {
        public string UserName { get; set; }

        /// <summary>The user's own overrides of entry settings, as saved by ConnectionOverrideManager.</summary>
        public string ConnectionOverrides { get; set; }

        public TwoFactorInfo TwoFactorInfo { get; set; }

        public string ToXml()
        {
            return SerializationManager.SaveObjectToString(this);
        }

        public static DataSourceUserSettings FromXml(string xml)
        {
            return string.IsNullOrEmpty(xml) ? null : SerializationManager.LoadObjectFromString<DataSourceUserSettings>(xml);
        }
    }

    /// <summary>What the program remembers about a data source for the time it runs.</summary>
    public class DataSourceSessionState
    {
        private string dataSourceId;

        public DataSourceSessionState()
        {
        }

        public DataSourceSessionState(string dataSourceId)
        {
            DataSourceId = dataSourceId;
        }

        /// <summary>Kept upper-case, the form DataSourceManager looks it up in.</summary>
        public string DataSourceId
        {
            get { return dataSourceId; }
            set { dataSourceId = value?.ToUpperInvariant(); }
        }

        public bool OfflinePrompted { get; set; }

        public bool SystemMessageShown { get; set; }

        public DateTime? LastRefresh { get; set; }
    }

    /// <summary>Credentials given for the PowerShell access to a data source, kept while the program runs.</summary>
    public class DataSourcePowerShellCredentials
    {
        public DataSourcePowerShellCredentials()
        {
        }

        public DataSourcePowerShellCredentials(string dataSourceId, string userName, string password)
        {
            DataSourceId = dataSourceId;
            UserName = userName;
            Password = password;
        }

        public string DataSourceId { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}

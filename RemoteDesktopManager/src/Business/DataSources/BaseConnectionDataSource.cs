using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// A place where entries are kept: its settings are saved with the options (XML, so every
    /// setting is a public property and every run-time object is XmlIgnore), its entries are read
    /// and written by the subclass. What a data source does not support answers through its
    /// sub-objects (Security, Offline, Log, Attachment, ...), whose IsSupported is false.
    /// </summary>
    [Serializable]
    public abstract class BaseConnectionDataSource
    {
        /// <summary>Version stamp of a cache that has never been read.</summary>
        public static byte[] MinVersion => new byte[8];

        private ConnectionEngine engine;
        private DataSourceUserSettings userSettings;
        private readonly List<(Connection, bool)> connectionsResult = new List<(Connection, bool)>();
        private int batchLevel;

        protected BaseConnectionDataSource()
        {
            ID = Guid.NewGuid();
            Security = new DataSourceSecurity(this);
            Offline = new DataSourceOffline(this);
            Log = new DataSourceLog(this);
            Attachment = new DataSourceAttachment(this);
            Filters = new DataSourceFilters();
            Handbook = new DataSourceHandbook(this);
            State = new DataSourceState(this);
            DaldevelGateway = new DataSourceDaldevelGateway();
            PasswordHistory = new DataSourcePasswordHistory();
            Upgrader = new DataSourceUpgrader(this);
        }

        // ----- settings kept with the options -----

        public Guid ID { get; set; }

        public string Name { get; set; }

        public bool IsDefault { get; set; }

        public string DBID { get; set; }

        public string RepositoryID { get; set; }

        public string VersionStamp { get; set; }

        public string Yubikey { get; set; }

        public string GoogleAuthenticator { get; set; }

        public string Duo { get; set; }

        public string DuoApiHostname { get; set; }

        public string DuoIntegrationKey { get; set; }

        public string DuoSecretKey { get; set; }

        public string DuoUsername { get; set; }

        public bool ProtectWithFingerprint { get; set; }

        public bool AutoGoOffline { get; set; }

        public bool PromptForOfflineMode { get; set; }

        public OfflineMode OfflineMode { get; set; } = OfflineMode.None;

        public OfflineMode SessionCachingType { get; set; } = OfflineMode.None;

        public int AutoRefreshInterval { get; set; } = 60;

        public string OnlineBackupDataSourceName { get; set; }

        public BackupConnectionType BackupConnectionType { get; set; } = BackupConnectionType.None;

        public string LastSystemMessage { get; set; }

        public ClearTextPasswordMode ClearTextPasswordMode { get; set; } = ClearTextPasswordMode.None;

        public bool AllowMinimalVersionForAdmin { get; set; }

        public bool AllowMaximalVersionForAdmin { get; set; }

        /// <summary>Set when the policy of the data source asks for no saved data-source password.</summary>
        public bool DataSourcePasswordDisabled { get; set; }

        // ----- what the type is and can do -----

        [XmlIgnore]
        public abstract DataSourceType DataSourceType { get; }

        /// <summary>The name the user sees for the kind of data source.</summary>
        [XmlIgnore]
        public abstract string TypeName { get; }

        [XmlIgnore]
        public virtual bool IsAdvancedDataSource => false;

        [XmlIgnore]
        public virtual bool IsEnterpriseDataSource => false;

        [XmlIgnore]
        public virtual bool IsReadOnly => false;

        [XmlIgnore]
        public virtual bool AllowDataSourceSettingsHistory => false;

        [XmlIgnore]
        public virtual bool SupportIntelligentCaching => false;

        [XmlIgnore]
        public virtual bool CachingEnabled => false;

        [XmlIgnore]
        public virtual bool SupportOfflineMode => false;

        [XmlIgnore]
        public virtual bool SupportPingOnline => false;

        [XmlIgnore]
        public virtual bool IsAutoRefreshSupported => false;

        [XmlIgnore]
        public virtual bool SupportSubConnectionMigration => true;

        [XmlIgnore]
        public virtual bool IsPrivateVaultMigrationSupported => false;

        [XmlIgnore]
        public virtual bool IsSecuritySupported => Security.IsSupported;

        [XmlIgnore]
        public virtual bool IsTwoFactorAvailable => TwoFactorInfo != null && TwoFactorInfo.IsAvailable;

        [XmlIgnore]
        public virtual bool IsConfigureVersionManagementPromptSupported => false;

        [XmlIgnore]
        public virtual bool IsAutomaticVersionManagementConfigurationSupported => false;

        [XmlIgnore]
        public virtual bool PrivateVaultMode => false;

        [XmlIgnore]
        public virtual BaseConnectionDataSource PrivateVaultParentDataSource => null;

        [XmlIgnore]
        public virtual PrivateVaultConnectionType PrivateVaultConnectionTypeResolved => PrivateVaultConnectionType.PublicVault;

        [XmlIgnore]
        public virtual RepositoryEntity Repository => null;

        // ----- run-time state -----

        [XmlIgnore]
        public ConnectionEngine Engine
        {
            get { return engine ?? (engine = new ConnectionEngine(this)); }
            set { engine = value; }
        }

        /// <summary>The copy of the entries kept for offline use (its engine's).</summary>
        [XmlIgnore]
        public OfflineEngine OfflineEngine => Engine.OfflineEngine;

        [XmlIgnore]
        public DataSourceUserSettings UserSettings
        {
            get { return userSettings ?? (userSettings = LoadUserSettings() ?? new DataSourceUserSettings()); }
            set { userSettings = value; }
        }

        [XmlIgnore]
        public TwoFactorInfo TwoFactorInfo { get; set; }

        [XmlIgnore]
        public bool IsTwoFactorChecked { get; set; }

        [XmlIgnore]
        public bool IsTwoFactorLocked => !IsTwoFactorChecked && IsTwoFactorAvailable;

        [XmlIgnore]
        public bool IsLogged { get; set; }

        [XmlIgnore]
        public virtual bool IsReady { get; set; }

        [XmlIgnore]
        public bool UserCancelled { get; set; }

        [XmlIgnore]
        public virtual bool IsExpired => false;

        [XmlIgnore]
        public bool IsOffline { get; set; }

        [XmlIgnore]
        public bool IsGoingOnline { get; set; }

        [XmlIgnore]
        public bool HasVerifiedPromptForOfflineMode { get; set; }

        [XmlIgnore]
        public bool HasPromptedForMasterKey { get; set; }

        [XmlIgnore]
        public bool DisableAutoRefresh { get; set; }

        [XmlIgnore]
        public string ConnectionCacheID { get; set; }

        [XmlIgnore]
        public byte[] ConnectionCacheVersion { get; set; } = MinVersion;

        [XmlIgnore]
        public bool IsInBatch => batchLevel > 0;

        /// <summary>The outcome of the last SaveConnections: each entry with true when it existed already.</summary>
        [XmlIgnore]
        public IEnumerable<(Connection, bool)> ConnectionsResult => connectionsResult;

        [XmlIgnore]
        public DataSourceSecurity Security { get; protected set; }

        [XmlIgnore]
        public DataSourceOffline Offline { get; protected set; }

        [XmlIgnore]
        public DataSourceLog Log { get; protected set; }

        [XmlIgnore]
        public DataSourceAttachment Attachment { get; protected set; }

        [XmlIgnore]
        public DataSourceFilters Filters { get; protected set; }

        [XmlIgnore]
        public DataSourceHandbook Handbook { get; protected set; }

        [XmlIgnore]
        public DataSourceState State { get; protected set; }

        [XmlIgnore]
        public DataSourceDaldevelGateway DaldevelGateway { get; protected set; }

        [XmlIgnore]
        public DataSourcePasswordHistory PasswordHistory { get; protected set; }

        [XmlIgnore]
        public DataSourceUpgrader Upgrader { get; protected set; }

        // ----- life cycle -----

        /// <summary>Opens the data source for use; false when it cannot be used (the reason is told to the user).</summary>
        public virtual bool Initialize()
        {
            UserCancelled = false;
            IsLogged = true;
            IsReady = true;
            return true;
        }

        public virtual void Logoff(bool clearCache, bool clearAuthContext = false)
        {
            IsLogged = false;
            IsReady = false;
            IsTwoFactorChecked = false;
            if (clearCache)
            {
                ResetConnectionCache();
            }
        }

        /// <summary>
        /// Called every 31st tick of the application while the data source is selected; a data
        /// source kept in a local file has nothing to check (the database ones check their server).
        /// </summary>
        public virtual void Tick()
        {
        }

        /// <summary>Brings settings saved by an older version up to date; true when something changed.</summary>
        public virtual bool Migrate()
        {
            bool changed = false;
            if (ID == Guid.Empty)
            {
                ID = Guid.NewGuid();
                changed = true;
            }

            if (string.IsNullOrEmpty(Name))
            {
                Name = TypeName;
                changed = true;
            }

            return changed;
        }

        public virtual bool CanMigrateDataSource()
        {
            return !IsReadOnly;
        }

        /// <summary>True when the store can be compacted (Pack).</summary>
        [XmlIgnore]
        public virtual bool SupportPack => false;

        /// <summary>Compacts the store, giving back the space of deleted data.</summary>
        public virtual void Pack()
        {
            throw new NotSupportedException(string.Format("The data source {0} ({1}) cannot be packed.", Name, TypeName));
        }

        public virtual void SetDefaultSettings()
        {
            if (string.IsNullOrEmpty(Name))
            {
                Name = TypeName;
            }
        }

        public virtual bool PingOnline(bool showError)
        {
            return true;
        }

        /// <summary>True when the error was dealt with here; false lets the caller report it.</summary>
        public virtual bool HandleLoadError(Exception exception)
        {
            return false;
        }

        public void DisableDataSourcePassword()
        {
            DataSourcePasswordDisabled = true;
        }

        // ----- entries -----

        public abstract Connection[] GetConnections();

        /// <summary>null when nothing was saved, true when an existing entry was updated, false when it was added.</summary>
        public abstract bool? SaveConnection(Connection connection);

        public virtual void SaveConnections(Connection[] connections)
        {
            connectionsResult.Clear();
            BeginBatch();
            try
            {
                foreach (var connection in connections)
                {
                    var result = SaveConnection(connection);
                    if (result.HasValue)
                    {
                        connectionsResult.Add((connection, result.Value));
                    }
                }
            }
            finally
            {
                EndBatch();
            }
        }

        /// <summary>Deletes the entry; false when it was not there.</summary>
        public abstract bool DeleteConnection(Connection connection);

        /// <summary>Puts entries back as they are given (the ones deleted are saved again).</summary>
        public virtual void RestoreConnections(Connection[] connections)
        {
            if (connections == null)
            {
                return;
            }

            SaveConnections(connections);
        }

        public virtual void BeginBatch()
        {
            batchLevel++;
        }

        public virtual void EndBatch()
        {
            if (batchLevel > 0)
            {
                batchLevel--;
            }
        }

        public virtual string GetClearTextPassword(Connection connection)
        {
            return connection == null ? null : ConnectionTypeManager.GetHostPassword(connection);
        }

        /// <summary>Readies entries read from a file before they are imported; the data sources here take them as they are.</summary>
        public virtual Connection[] BeforeImportFromFile(Connection[] connections)
        {
            return connections ?? new Connection[0];
        }

        /// <summary>What an error report tells of the data source (no secrets).</summary>
        public virtual string GetErrorMessageInformation()
        {
            return string.Format("Data source: {0} ({1})", Name, TypeName);
        }

        public virtual Connection[] InjectProtectedGroups(Connection[] connections)
        {
            return connections;
        }

        /// <summary>Protected groups exist only with user security, which the data sources here do not have: nothing to take out.</summary>
        public virtual void ExtractProtectedGroups(Connection[] connectionsWithProtectedGroups, Connection[] results)
        {
        }

        /// <summary>Reads the user's settings again and hands the user's entry overrides to ConnectionOverrideManager.</summary>
        public virtual void LoadUserOverrides(object user)
        {
            userSettings = null;
            ConnectionOverrideManager.ConnectionUserOverridesSaverString = Security.GetConnectionOverrides();
        }

        // ----- the data source's own settings -----

        public virtual DataSourceSettings GetDataSourceSettings()
        {
            return DataSourceManager.CreateNewDataSourceSettings();
        }

        public virtual void SaveDataSourceSettings(DataSourceSettings settings)
        {
            Engine.DataSourceSettings = settings;
        }

        protected virtual DataSourceUserSettings LoadUserSettings()
        {
            return null;
        }

        public virtual void SaveUserSettings(DataSourceUserSettings settings)
        {
            userSettings = settings;
        }

        // ----- cache -----

        public virtual bool HasSessionChanged()
        {
            var cacheId = GetConnectionCacheID();
            return cacheId == null || cacheId != ConnectionCacheID;
        }

        public virtual bool HasSecurityChanged()
        {
            return false;
        }

        /// <summary>True when the user's entry overrides stored in the data source differ from the ones in use.</summary>
        public virtual bool HasConnectionOverridesChanged()
        {
            string stored = LoadUserSettings()?.ConnectionOverrides ?? string.Empty;
            string inUse = (string)ConnectionOverrideManager.ConnectionUserOverridesSaverString ?? string.Empty;
            return !string.Equals(stored, inUse, StringComparison.Ordinal);
        }

        /// <summary>A token that changes whenever the stored entries change; null when unknown.</summary>
        public virtual string GetConnectionCacheID()
        {
            return null;
        }

        public virtual void ResetConnectionCache()
        {
            ConnectionCacheID = null;
            ConnectionCacheVersion = MinVersion;
        }

        /// <summary>The data sources here keep no credentials apart from the entries, so there is no cache to drop.</summary>
        public virtual void ResetCredentialCache(bool all)
        {
        }

        public virtual void ResetServerInfoCache()
        {
        }

        public bool VersionEqual(byte[] version)
        {
            var current = ConnectionCacheVersion ?? MinVersion;
            return version != null && current.SequenceEqual(version);
        }

        // ----- passwords and sensitive data kept apart from the entry -----
        // Data sources here keep passwords and sensitive data inside the entry, so a value is
        // already resolved and comes back unchanged.

        public virtual string ResolvePassword(string value)
        {
            return value;
        }

        public virtual void ResolvePasswords(Connection connection)
        {
        }

        public virtual void ResolvePasswords(Connection connection, AttachmentItem attachment)
        {
        }

        public virtual string ResolvePasswordHistory(Connection connection, PasswordHistory passwordHistory)
        {
            return null;
        }

        public virtual string ResolveSensitive(string sensitiveValue)
        {
            return sensitiveValue;
        }

        public virtual void ResolveSensitives(Connection connection)
        {
        }

        public virtual string ResolveSensitiveHistory(Connection connection, PasswordHistory passwordHistory)
        {
            return null;
        }

        // ----- two-factor and version management -----

        public virtual TwoFactorInfo GetResolvedTwoFactorInfo()
        {
            return TwoFactorInfo ?? new TwoFactorInfo();
        }

        /// <summary>
        /// Sets which versions of this program may use the data source, as the administrator chose
        /// in the version management prompt, and saves the settings.
        /// </summary>
        public virtual void ProcessVersionManagementConfigurationResult(VersionManagementConfiguration mode, DataSourceSettings settings, string minVersion, string maxVersion)
        {
            if (settings == null || mode == VersionManagementConfiguration.ManualUpgrade)
            {
                return;
            }

            switch (mode)
            {
                case VersionManagementConfiguration.KeepUsingTheClientVersion:
                    settings.CheckMinimalVersionLinux = true;
                    settings.RDMMinimalVersionLinux = minVersion;
                    settings.CheckMaximalVersionLinux = true;
                    settings.RDMMaximalVersionLinux = maxVersion;
                    break;
                case VersionManagementConfiguration.UseTheVersionWhenFirstConnected:
                    settings.CheckMinimalVersionLinux = true;
                    settings.RDMMinimalVersionLinux = minVersion;
                    settings.CheckMaximalVersionLinux = false;
                    break;
                case VersionManagementConfiguration.AlwaysUseTheLatestVersionAuto:
                    settings.CheckMinimalVersionLinux = false;
                    settings.CheckMaximalVersionLinux = false;
                    break;
            }

            SaveDataSourceSettings(settings);
        }

        public virtual Daldevel.Analytics.EventInfos.DataSource.DataSourceEventInfo GetEventInfo(int itemCount)
        {
            return new Daldevel.Analytics.EventInfos.DataSource.DataSourceEventInfo { Type = DataSourceType.ToString() };
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

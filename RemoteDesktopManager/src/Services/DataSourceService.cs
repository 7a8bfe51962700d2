/*
 * Gives callers an instance view of the current data source and the data-source list by forwarding
 * properties, the event and methods to DataSourceManager; IsHub also consults
 * DaldevelHubDataSourceManager. No state lives in this class. Setters such as DataSource and
 * DisableDataSourceChanged write straight into the manager, so a change made through one service
 * instance is seen by every other instance and by code that calls the manager directly.
 * Session-state methods, settings saves and Tick act on that same shared manager state.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class DataSourceService : IDataSourceService
    {
        /// <summary>
        /// The custom add and remove accessors attach handlers directly to the manager's event. A
        /// handler therefore stays subscribed after this service is dropped, and it must be removed
        /// through this event or the manager's, using the same delegate.
        /// </summary>
        public event EventHandler DataSourceChanged
        {
            add => DataSourceManager.DataSourceChanged += value;
            remove => DataSourceManager.DataSourceChanged -= value;
        }

        public bool AllowDataSourceSettingsHistory => DataSourceManager.AllowDataSourceSettingsHistory;

        public DataSourceSessionState CurrentSessionState => DataSourceManager.CurrentSessionState;

        public string DBID => DataSourceManager.DBID;

        /// <summary>
        /// Setting this replaces the manager's current data source for every caller, not just for
        /// this service; IsHub, which tests this property, reflects the new value on its next read.
        /// </summary>
        public BaseConnectionDataSource DataSource { get => DataSourceManager.DataSource; set => DataSourceManager.DataSource = value; }

        public BaseConnectionDataSource[] DataSources { get => DataSourceManager.DataSources; }

        /// <summary>
        /// Writes through to the shared manager flag, so a value set here stays in effect for all
        /// callers until something sets it again.
        /// </summary>
        public bool DisableDataSourceChanged { get => DataSourceManager.DisableDataSourceChanged; set => DataSourceManager.DisableDataSourceChanged = value; }

        public bool IsAdvancedDataSource => DataSourceManager.IsAdvancedDataSource;

        public bool IsEnterpriseDataSource => DataSourceManager.IsEnterpriseDataSource;

        /// <summary>
        /// Returns false whenever DataSource is null and only then asks
        /// DaldevelHubDataSourceManager; with a non-null source the hub manager's answer is
        /// returned.
        /// </summary>
        public bool IsHub => DataSource == null ? false : DaldevelHubDataSourceManager.IsCurrentDataSource;

        public bool IsReadOnly => DataSourceManager.IsReadOnly;

        public bool IsReady => DataSourceManager.IsReady;

        public bool IsReadyOrOffline => DataSourceManager.IsReadyOrOffline;

        public bool MergeCredentials => DataSourceManager.MergeCredentials;

        public string ServiceName => nameof(DataSourceService);

        public DataSourceUserSettings UserSettings => DataSourceManager.UserSettings;

        public void AddSessionState(DataSourceSessionState state)
        {
            DataSourceManager.AddSessionState(state);
        }

        /// <summary>
        /// Always passes false as the manager's second argument, so callers of this service have no
        /// way to choose the other value.
        /// </summary>
        public bool ApplyPolicies(DataSourceSettings dataSourceSettings)
        {
            return DataSourceManager.ApplyPolicies(dataSourceSettings, false);
        }

        public bool CanSaveDataSourcePassword(BaseConnectionDataSource dataSource)
        {
            return DataSourceManager.CanSaveDataSourcePassword(dataSource);
        }

        public DataSourceSettings CreateNewDataSourceSettings()
        {
            return DataSourceManager.CreateNewDataSourceSettings();
        }

        public BaseConnectionDataSource FindDataSource(string id)
        {
            return DataSourceManager.FindDataSource(id);
        }

        /// <summary>
        /// This Guid overload always adds false as a second argument, whereas the string overload
        /// passes the id alone; the static type of the argument decides at compile time which
        /// overload runs.
        /// </summary>
        public BaseConnectionDataSource FindDataSource(Guid id)
        {
            return DataSourceManager.FindDataSource(id, false);
        }

        public BaseConnectionDataSource FindDataSourceByDataSourceID(string dataSourceID)
        {
            return DataSourceManager.FindDataSourceByDataSourceID(dataSourceID);
        }

        public BaseConnectionDataSource FindDataSourceByDBID(string dbid)
        {
            return DataSourceManager.FindDataSourceByDBID(dbid);
        }

        public string FindDataSourceIDByDBID(string dbid)
        {
            return DataSourceManager.FindDataSourceIDByDBID(dbid);
        }

        public DataSourcePowerShellCredentials FindPowerShellCredentials(string dataSourceId)
        {
            return DataSourceManager.FindPowerShellCredentials(dataSourceId);
        }

        public BaseConnectionDataSource GetCurrentDataSource()
        {
            return DataSourceManager.GetCurrentDataSource();
        }

        public BaseConnectionDataSource GetDefaultDataSource()
        {
            return DataSourceManager.GetDefaultDataSource();
        }

        public bool IsDataSourceOnline(BaseConnectionDataSource newDataSource)
        {
            return DataSourceManager.IsDataSourceOnline(newDataSource);
        }

        /// <summary>
        /// Takes only the data source id, while AddSessionState takes a whole state object, so the
        /// state to remove is identified by id.
        /// </summary>
        public void RemoveSessionState(string dataSourceId)
        {
            DataSourceManager.RemoveSessionState(dataSourceId);
        }

        public void SaveDataSourceSettings(BaseConnectionDataSource dataSource, DataSourceSettings newDataSourceSettings)
        {
            DataSourceManager.SaveDataSourceSettings(dataSource, newDataSourceSettings);
        }

        public void SaveUserSettings()
        {
            DataSourceManager.SaveUserSettings();
        }

        public void SelectDataSource()
        {
            DataSourceManager.SelectDataSource();
        }

        public void Tick()
        {
            DataSourceManager.Tick();
        }
    }
}

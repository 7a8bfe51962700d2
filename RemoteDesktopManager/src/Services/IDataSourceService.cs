/*
 * Defines the data source service. It holds the list of BaseConnectionDataSource objects and the
 * current one, get-only flags about it, and user settings. Session states are added as objects and
 * removed by data source ID. It also offers finders by ID, Guid or DBID, and a DataSourceChanged
 * event.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered DataSourceService.
    /// </summary>
    public interface IDataSourceService : IService
    {
        /// <summary>
        /// Each handler added to this event stays referenced by the service until it is removed
        /// with -=, which keeps the handler's target reachable meanwhile.
        /// </summary>
        event EventHandler DataSourceChanged;
        bool AllowDataSourceSettingsHistory { get; }
        DataSourceSessionState CurrentSessionState { get; }
        string DBID { get; }
        BaseConnectionDataSource DataSource { get; set; }
        BaseConnectionDataSource[] DataSources { get; }
        bool DisableDataSourceChanged { get; set; }
        bool IsAdvancedDataSource { get; }
        bool IsEnterpriseDataSource { get; }
        bool IsHub { get; }
        bool IsReadOnly { get; }
        bool IsReady { get; }
        bool IsReadyOrOffline { get; }
        bool MergeCredentials { get; }
        DataSourceUserSettings UserSettings { get; }
        void AddSessionState(DataSourceSessionState state);
        bool ApplyPolicies(DataSourceSettings dataSourceSettings);
        bool CanSaveDataSourcePassword(BaseConnectionDataSource dataSource);
        DataSourceSettings CreateNewDataSourceSettings();
        /// <summary>
        /// FindDataSource has string and Guid overloads, and the compile-time type of the argument
        /// decides which one runs. The three finders below take a data source ID or DBID string
        /// instead.
        /// </summary>
        BaseConnectionDataSource FindDataSource(string id);
        BaseConnectionDataSource FindDataSource(Guid id);
        BaseConnectionDataSource FindDataSourceByDataSourceID(string dataSourceID);
        BaseConnectionDataSource FindDataSourceByDBID(string dbid);
        string FindDataSourceIDByDBID(string dbid);
        DataSourcePowerShellCredentials FindPowerShellCredentials(string dataSourceId);
        BaseConnectionDataSource GetCurrentDataSource();
        BaseConnectionDataSource GetDefaultDataSource();
        bool IsDataSourceOnline(BaseConnectionDataSource newDataSource);
        /// <summary>
        /// AddSessionState takes a whole DataSourceSessionState, while this method takes only a
        /// data source ID string.
        /// </summary>
        void RemoveSessionState(string dataSourceId);
        void SaveDataSourceSettings(BaseConnectionDataSource dataSource, DataSourceSettings newDataSourceSettings);
        void SaveUserSettings();
        void SelectDataSource();
        void Tick();
    }
}


using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Offline mode. This application keeps no offline copy of a data source: it never goes
    /// offline, so offline copies are neither made nor read, and a request to go offline is
    /// answered that the mode is not available here.
    /// </summary>
    public static class OfflineManager
    {
        #region State

        public static bool IsOffline => OfflineMode == OfflineMode.On;

        /// <summary>The offline mode in force: None, since no offline copy is kept.</summary>
        public static OfflineMode OfflineMode { get; private set; } = OfflineMode.None;

        /// <summary>Offline edits are being written back to the data source.</summary>
        public static bool IsSyncingChanges { get; private set; }

        /// <summary>Entries may be edited while offline: only when offline mode is available.</summary>
        public static bool AllowOfflineEdit => OfflineModeAvailable(ConnectionManager.DataSource);

        public static string OfflineFileName(BaseConnectionDataSource dataSource)
        {
            return dataSource == null ? null : FileManager.GetOfflineFileName(dataSource);
        }

        /// <summary>Offline mode is available for a data source that supports it and whose offline copy exists here.</summary>
        public static bool OfflineModeAvailable(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null || !dataSource.SupportOfflineMode)
                return false;

            var fileName = OfflineFileName(dataSource);
            return !string.IsNullOrEmpty(fileName) && File.Exists(fileName);
        }

        /// <summary>May the data source be used in that offline mode.</summary>
        public static bool AllowOffline(BaseConnectionDataSource dataSource, OfflineMode mode, bool showMessage = false)
        {
            var allowed = OfflineModeAvailable(dataSource);
            if (!allowed && showMessage && mode == OfflineMode.On)
                UIService.ShowWarningMessage(BusinessResources.OfflineMode_Disabled);

            return allowed;
        }

        #endregion

        #region Going offline and online

        /// <summary>Going offline needs an offline copy of the data source; without one the user is told so and the engine stays online.</summary>
        public static bool GoOffline(ConnectionEngine engine, bool showMessage = false)
        {
            if (engine?.DataSource == null)
                return false;

            if (!OfflineModeAvailable(engine.DataSource))
            {
                if (showMessage)
                    UIService.ShowWarningMessage(BusinessResources.OfflineMode_Disabled);

                LogManager.LogInfo("Offline mode is not available for " + engine.DataSource.Name);
                return false;
            }

            OfflineMode = OfflineMode.On;
            ConnectionManager.IsReady = false;
            ConnectionManager.RefreshConnections(engine);
            return true;
        }

        public static bool GoOnline()
        {
            if (!IsOffline)
                return true;

            OfflineMode = OfflineMode.None;
            ConnectionManager.ClearLoadedDataSource();
            return ConnectionManager.RefreshConnections();
        }

        #endregion

        #region Offline copy

        /// <summary>The entries of the offline copy: none without one.</summary>
        public static Connection[] PreloadConnections(BaseConnectionDataSource dataSource)
        {
            if (!OfflineModeAvailable(dataSource))
                return new Connection[0];

            return SerializationManager.LoadObjectFromFile(OfflineFileName(dataSource), typeof(Connection[])) as Connection[] ?? new Connection[0];
        }

        /// <summary>The data source's settings as the offline copy holds them; null without one.</summary>
        public static DataSourceSettings GetDataSourceSettings(ConnectionEngine engine)
        {
            if (engine?.DataSource == null || !OfflineModeAvailable(engine.DataSource))
                return null;

            var fileName = FileManager.GetOfflineFileName(engine.DataSource, ".Settings");
            return File.Exists(fileName) ? SerializationManager.LoadObjectFromFile(fileName, typeof(DataSourceSettings)) as DataSourceSettings : null;
        }

        /// <summary>Security is read from the offline copy only while offline.</summary>
        public static bool LoadSecurity(BaseConnectionDataSource dataSource)
        {
            if (!IsOffline || dataSource == null)
                return false;

            return SecurityManager.LoadSecurity(dataSource);
        }

        /// <summary>Writes the engine's entries to the offline copy, for a data source that keeps one.</summary>
        public static void Save(BaseConnectionDataSource dataSource)
        {
            if (dataSource?.Engine == null || !OfflineModeAvailable(dataSource))
                return;

            ConnectionEngine engine = dataSource.Engine;
            var connections = new List<Connection>();
            if (engine.RootConnection != null)
                connections.Add(engine.RootConnection);
            connections.AddRange(engine.Connections.GroupBy(c => c.ID).Select(g => g.First()));

            SerializationManager.SaveObjectToFile(OfflineFileName(dataSource), connections.ToArray());
            if (engine.DataSourceSettings != null)
                SerializationManager.SaveObjectToFile(FileManager.GetOfflineFileName(dataSource, ".Settings"), engine.DataSourceSettings);
        }

        public static void Merge(ConnectionEngine engine, Connection connection)
        {
            if (connection != null)
                Merge(engine, new[] { connection });
        }

        /// <summary>Entries changed online are written to the offline copy the next time it is saved.</summary>
        public static void Merge(ConnectionEngine engine, Connection[] connections)
        {
            if (engine?.DataSource == null || connections == null || !OfflineModeAvailable(engine.DataSource))
                return;

            pendingSave.Add(engine.DataSource.ID);
        }

        /// <summary>An entry saved online: the offline copy is saved again with it.</summary>
        public static void SyncWithOffline(Connection connection, BaseConnectionDataSource dataSource)
        {
            if (connection == null || dataSource == null || !OfflineModeAvailable(dataSource))
                return;

            Save(dataSource);
        }

        /// <summary>Saves the offline copies that merges marked.</summary>
        public static void ProcessOfflineData()
        {
            var dataSource = ConnectionManager.DataSource;
            if (dataSource != null && pendingSave.Remove(dataSource.ID))
                Save(dataSource);
        }

        /// <summary>Forgets the offline copy of the data source.</summary>
        public static void Reset(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null)
                return;

            pendingSave.Remove(dataSource.ID);
            offlineEdits.Remove(dataSource.ID);
        }

        #endregion

        #region Offline edits

        public static bool HasOfflineChanges(ConnectionEngine engine)
        {
            return engine?.DataSource != null && offlineEdits.TryGetValue((Guid)engine.DataSource.ID, out List<OfflineChange> edits) && edits.Count > 0;
        }

        public static List<OfflineChange> GetOfflineEdits(ConnectionEngine engine)
        {
            if (engine?.DataSource == null || !offlineEdits.TryGetValue((Guid)engine.DataSource.ID, out List<OfflineChange> edits))
                return new List<OfflineChange>();

            return edits.ToList();
        }

        public static void Clear(ConnectionEngine engine, bool clearOfflineCopy)
        {
            if (engine?.DataSource == null)
                return;

            offlineEdits.Remove(engine.DataSource.ID);
            if (clearOfflineCopy)
            {
                var fileName = OfflineFileName(engine.DataSource);
                if (File.Exists(fileName))
                    File.Delete(fileName);
            }
        }

        /// <summary>Writes the entries saved offline back to the data source (oldest first), then forgets them.</summary>
        public static void SyncOfflineChanges(List<OfflineChange> changes)
        {
            if (changes == null || changes.Count == 0)
                return;

            IsSyncingChanges = true;
            try
            {
                foreach (var change in changes.Where(c => c != null && !string.IsNullOrEmpty(c.Data)).OrderBy(c => c.Date))
                {
                    var connection = SerializationManager.LoadObjectFromString(change.Data, typeof(Connection)) as Connection;
                    if (connection == null)
                        continue;

                    if (change.Action == OfflineAction.Insert)
                        connection.CreatedBy = null;

                    ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
                }

                offlineEdits.Remove(ConnectionManager.DataSource.ID);
            }
            finally
            {
                IsSyncingChanges = false;
            }
        }

        /// <summary>Whether a document entry's file goes into the offline copy: as the entry says.</summary>
        public static SynchronizeDocumentToOfflineMode GetSynchronizeDocumentToOfflineMode(ConnectionEngine engine, Connection connection)
        {
            if (connection?.Security == null)
                return SynchronizeDocumentToOfflineMode.Default;

            return connection.Security.SynchronizeDocumentToOfflineMode;
        }

        #endregion

        private static readonly HashSet<Guid> pendingSave = new HashSet<Guid>();
        private static readonly Dictionary<Guid, List<OfflineChange>> offlineEdits = new Dictionary<Guid, List<OfflineChange>>();
    }
}

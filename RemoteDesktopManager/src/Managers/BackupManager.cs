using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Backups of a data source's entries taken after saves, as dated copies in the application's
    /// Backups folder. A data source is backed up when it names a backup kind.
    /// </summary>
    public static class BackupManager
    {
        /// <summary>The kind of backup a data source gets when it names an online backup data source.</summary>
        public class BackupDescriptor
        {
            public BackupDescriptor(BackupConnectionType backupConnectionType, string name)
            {
                BackupConnectionType = backupConnectionType;
                Name = name;
            }

            public BackupConnectionType BackupConnectionType { get; }

            public string Name { get; }
        }

        public static BackupDescriptor OnlineBackupDescriptor { get; } = new BackupDescriptor(BackupConnectionType.None, "Online");

        public static bool IsConfigured => ConnectionManager.DataSource != null && ConnectionManager.DataSource.BackupConnectionType != BackupConnectionType.None;

        /// <summary>A batch of saves is running: the backup waits for its end (ForcePendingBackup).</summary>
        public static bool IsInBatch => ConnectionManager.DataSource != null && ConnectionManager.DataSource.IsInBatch;

        public static void Backup(BaseConnectionDataSource dataSource, Connection[] connections, int entryCount)
        {
            if (dataSource == null || connections == null)
                return;

            lock (syncRoot)
            {
                pending = null;
                try
                {
                    string folder = Path.Combine(FileManager.ApplicationHomeDirectory, "Backups", dataSource.ID.ToString());
                    Directory.CreateDirectory(folder);
                    string fileName = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".xml");
                    SerializationManager.SaveObjectToFile(fileName, connections.Where(c => c != null).ToArray());

                    // The oldest copies go, so that the folder keeps the last ten.
                    foreach (var old in Directory.GetFiles(folder, "*.xml").OrderByDescending(f => f, StringComparer.Ordinal).Skip(MaxBackups))
                        File.Delete(old);

                    LogManager.LogInfo($"Backup of {dataSource.Name}: {entryCount} entries");
                }
                catch (IOException ex)
                {
                    pending = (dataSource, connections, entryCount);
                    LogManager.LogSilentError(ex);
                }
            }
        }

        /// <summary>Takes the backup that could not be written before (on exit).</summary>
        public static void ForcePendingBackup()
        {
            (BaseConnectionDataSource, Connection[], int)? toDo;
            lock (syncRoot)
            {
                toDo = pending;
            }

            if (toDo.HasValue)
                Backup(toDo.Value.Item1, toDo.Value.Item2, toDo.Value.Item3);
        }

        private const int MaxBackups = 10;

        private static (BaseConnectionDataSource, Connection[], int)? pending;
        private static readonly object syncRoot = new object();
    }
}

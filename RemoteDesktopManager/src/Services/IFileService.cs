/*
 * Defines the program's file-system layer. It provides get-only paths for application, data
 * source, offline, log, temp and resource locations, and path builders per data source. It also
 * has helpers for file names, invalid characters, sizes, hashes, MIME types and writing text.
 */
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered FileService.
    /// </summary>
    public interface IFileService : IService
    {
        string ApplicationDataDirectory { get; }
        string ApplicationDirectory { get; }
        string ConnectionLogFileName { get; }
        string CurrentDataSourceDirectory { get; }
        string CurrentFavoriteFolderListFileName { get; }
        string CurrentMruFileName { get; }
        string CurrentOptionFileName { get; }
        string DbLogFileName { get; }
        string DefaultConfigurationFileName { get; }
        string DataSourceDefaultDirectory { get; }
        string ExecutablePath { get; }
        string ForbiddenPasswordFileName { get; }
        string HtmlAssetPath { get; }
        string LocalApplicationDirectory { get; }
        string LogDebugFileName { get; }
        string LogFileName { get; }
        string OfflineDataDirectory { get; }
        /// <summary>
        /// The other locations are single strings, but recording locations come as an
        /// IEnumerable&lt;string&gt;. Callers can enumerate it but cannot index or count it
        /// directly without copying it to a list or array.
        /// </summary>
        IEnumerable<string> RecordingDataDirectories { get; }
        string RepositoriesFileName { get; }
        string ResourcesDirectory { get; }
        string TempDirectory { get; }
        /// <summary>
        /// FileSystemWatcher implements IDisposable, so the watcher returned here holds its
        /// resources until it is disposed.
        /// </summary>
        System.IO.FileSystemWatcher CreateFileSystemWatcher();
        string GetDataSourceDirectory(BaseConnectionDataSource dataSource);
        string GetDirectoryName(string path);
        string GetFileMD5Hash(string filename);
        string GetFileName(string path);
        /// <summary>
        /// This takes and returns decimal, so a byte count is passed as a decimal rather than as a
        /// long.
        /// </summary>
        decimal GetFileSizeInMB(decimal bytes);
        string GetFullPath(string fileName);
        string GetImageNameFromDefaultDirectory(string filename);
        /// <summary>
        /// The data source is optional here and in GetOfflineFileName below, where extension
        /// defaults to null and isMeta to false.
        /// </summary>
        string GetOfflineDataDirectory(BaseConnectionDataSource dataSource = null);
        string GetOfflineFileName(BaseConnectionDataSource connectionDataSource, string extension = null, bool isMeta = false);
        /// <summary>
        /// size defaults to 150 when it is not passed.
        /// </summary>
        string ReduceFileNameToSizeX(string fileName, int size = 150);
        string[] GetOfflineDataFileNames();
        string ReplaceInvalidChars(string fileName);
        string ReplaceInvalidPathChars(string path);
        void WriteAllText(string fileName, string text);
        string GetMIMEType(string fileName);
    }
}


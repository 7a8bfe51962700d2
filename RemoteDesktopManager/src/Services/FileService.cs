/*
 * Exposes application file locations and file-name helpers by forwarding to FileManager. Every
 * property is an expression-bodied getter, so nothing is cached here and each read returns
 * whatever the manager yields at that moment. CreateFileSystemWatcher is the only member with its
 * own logic; it builds a watcher instead of calling the manager, so callers can obtain one through
 * the service interface.
 */
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class FileService : IFileService
    {
        /// <summary>
        /// Maps to the manager's ApplicationHomeDirectory member.
        /// </summary>
        public string ApplicationDataDirectory => FileManager.ApplicationHomeDirectory;

        public string ApplicationDirectory => FileManager.ApplicationDirectory;

        public string ConnectionLogFileName => FileManager.ConnectionLogFileName;

        public string CurrentDataSourceDirectory => FileManager.CurrentDataSourceDirectory;

        public string CurrentFavoriteFolderListFileName => FileManager.CurrentFavoriteFolderListFileName;

        public string CurrentMruFileName => FileManager.CurrentMruFileName;

        public string CurrentOptionFileName => FileManager.CurrentOptionFileName;

        public string DbLogFileName => FileManager.DbLogFileName;

        public string DefaultConfigurationFileName => FileManager.DefaultConfigurationFileName;

        public string DataSourceDefaultDirectory => FileManager.DataSourceDefaultDirectory;

        public string ExecutablePath => FileManager.ExecutablePath;

        public string ForbiddenPasswordFileName => FileManager.ForbiddenPasswordFileName;

        public string HtmlAssetPath => FileManager.HtmlAssetPath;

        public string LocalApplicationDirectory => FileManager.LocalApplicationDirectory;

        public string LogDebugFileName => FileManager.LogDebugFileName;

        public string LogFileName => FileManager.LogFileName;

        public string OfflineDataDirectory => FileManager.OfflineDataDirectory;

        /// <summary>
        /// The sequence is returned without being copied into a list here, so callers get exactly
        /// the enumerable object the manager exposes.
        /// </summary>
        public IEnumerable<string> RecordingDataDirectories => FileManager.RecordingDataDirectories;

        public string RepositoriesFileName => FileManager.RepositoriesFileName;

        public string ResourcesDirectory => FileManager.ResourcesDirectory;

        public string ServiceName => nameof(FileService);

        public string TempDirectory => FileManager.TempDirectory;

        /// <summary>
        /// Each call creates a new, unconfigured System.IO.FileSystemWatcher with no Path set and
        /// EnableRaisingEvents false. The caller must set both before any events arrive, owns the
        /// instance and must dispose it.
        /// </summary>
        public System.IO.FileSystemWatcher CreateFileSystemWatcher()
        {
            return new System.IO.FileSystemWatcher();
        }

        public string GetDataSourceDirectory(BaseConnectionDataSource dataSource)
        {
            return FileManager.GetDataSourceDirectory(dataSource);
        }

        public string GetDirectoryName(string path)
        {
            return FileManager.GetDirectoryName(path);
        }

        public string GetFileMD5Hash(string filename)
        {
            return FileManager.GetFileMD5Hash(filename);
        }

        public string GetFileName(string path)
        {
            return FileManager.GetFileName(path);
        }

        /// <summary>
        /// Takes the byte count as a decimal rather than a long, so callers convert values such as
        /// FileInfo.Length before calling; no rounding is applied here to the manager's result.
        /// </summary>
        public decimal GetFileSizeInMB(decimal bytes)
        {
            return FileManager.GetFileSizeInMB(bytes);
        }

        public string GetFullPath(string fileName)
        {
            return FileManager.GetFullPath(fileName);
        }

        public string GetImageNameFromDefaultDirectory(string filename)
        {
            return FileManager.GetImageNameFromDefaultDirectory(filename);
        }

        /// <summary>
        /// A null argument is forwarded as null, so the manager decides which directory to use.
        /// </summary>
        public string GetOfflineDataDirectory(BaseConnectionDataSource dataSource = null)
        {
            return FileManager.GetOfflineDataDirectory(dataSource);
        }

        public string GetOfflineFileName(BaseConnectionDataSource connectionDataSource, string extension = null, bool isMeta = false)
        {
            return FileManager.GetOfflineFileName(connectionDataSource, extension, isMeta);
        }

        /// <summary>
        /// The default limit of 150 is compiled into callers that omit size.
        /// </summary>
        public string ReduceFileNameToSizeX(string fileName, int size = 150)
        {
            return FileManager.ReduceFileNameToSizeX(fileName, size);
        }

        public string[] GetOfflineDataFileNames()
        {
            return FileManager.GetOfflineDataFileNames();
        }

        public string ReplaceInvalidChars(string fileName)
        {
            return FileManager.ReplaceInvalidChars(fileName);
        }

        public string ReplaceInvalidPathChars(string path)
        {
            return FileManager.ReplaceInvalidPathChars(path);
        }

        public void WriteAllText(string fileName, string text)
        {
            FileManager.WriteAllText(fileName, text);
        }

        public string GetMIMEType(string fileName)
        {
            return FileManager.GetMIMEType(fileName);
        }
    }
}

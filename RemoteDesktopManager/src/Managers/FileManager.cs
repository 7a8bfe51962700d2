/*
 * Builds every path the program uses from three roots: the installation folder, and the user's
 * roaming and local application data folders, each with the "Daldevel" sub folder. Option and log
 * file names are the descriptor's OptionBaseFileName plus a suffix and an extension, so they all
 * follow that base name. Most folder properties pass through EnsureDirectory, so reading them
 * creates the folder on disk, while file name properties never create the file. Each property is
 * recomputed on every read, so changing OptionSource redirects later option paths. Helpers for
 * MIME types, extensions, hashing and file name cleanup complete the class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Paths of the application: the installation folder, and the option, data-source, offline,
    /// temp and log files under the user's application folder.
    /// </summary>
    public static class FileManager
    {
        /// <summary>
        /// Chooses which user folder holds the option files.
        /// </summary>
        public enum OptionSourceEnum
        {
            RoamingApplicationSettings,
            LocalApplicationSettings
        }

        /// <summary>
        /// Default extension for option files; log names pass ".log" instead.
        /// </summary>
        private const string OptionExtension = ".cfg";

        /// <summary>
        /// The union adds characters that Path.GetInvalidFileNameChars leaves out on platforms
        /// where it returns only a few, and it drops duplicates.
        /// </summary>
        private static readonly char[] InvalidFileNameChars = Path.GetInvalidFileNameChars().Union("<>:\"/\\|?*").ToArray();

        /// <summary>
        /// Keys compare without case, so ".PNG" matches ".png".
        /// </summary>
        private static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".txt", "text/plain" }, { ".htm", "text/html" }, { ".html", "text/html" }, { ".css", "text/css" },
            { ".csv", "text/csv" }, { ".xml", "text/xml" }, { ".js", "application/javascript" },
            { ".json", "application/json" }, { ".pdf", "application/pdf" }, { ".zip", "application/zip" },
            { ".rtf", "application/rtf" }, { ".doc", "application/msword" },
            { ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
            { ".xls", "application/vnd.ms-excel" },
            { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
            { ".png", "image/png" }, { ".jpg", "image/jpeg" }, { ".jpeg", "image/jpeg" }, { ".gif", "image/gif" },
            { ".bmp", "image/bmp" }, { ".svg", "image/svg+xml" }, { ".ico", "image/x-icon" }
        };

        /// <summary>
        /// Option files go to the roaming folder unless this is switched to the local one.
        /// </summary>
        public static OptionSourceEnum OptionSource { get; set; } = OptionSourceEnum.RoamingApplicationSettings;

        /// <summary>The installation folder of the program.</summary>
        public static string ApplicationDirectory => AppContext.BaseDirectory;

        /// <summary>
        /// Environment.ProcessPath can be null when the path cannot be obtained.
        /// </summary>
        public static string ExecutablePath => Environment.ProcessPath;

        /// <summary>Sub folder of the user's application folders that holds this program's files.</summary>
        public static string LocalApplicationSubDirectory => "Daldevel";

        /// <summary>The user's (roaming) application folder.</summary>
        public static string ApplicationHomeDirectory => EnsureDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), LocalApplicationSubDirectory));

        /// <summary>
        /// The non-roaming counterpart of ApplicationHomeDirectory, also created on read.
        /// </summary>
        public static string LocalApplicationDirectory => EnsureDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), LocalApplicationSubDirectory));

        /// <summary>
        /// The local folder is used only when OptionSource is LocalApplicationSettings; every other
        /// case gives the roaming folder.
        /// </summary>
        public static string CurrentOptionDirectory => OptionSource == OptionSourceEnum.LocalApplicationSettings ? LocalApplicationDirectory : ApplicationHomeDirectory;

        /// <summary>
        /// With a base name "Base", this gives "Base.cfg", and the variants below give
        /// "Base.Extension.cfg", "Base.Encryption.cfg" and so on.
        /// </summary>
        public static string CurrentOptionFileName => Path.Combine(CurrentOptionDirectory, OptionFileName(string.Empty));

        public static string CurrentOptionExtensionFileName => Path.Combine(CurrentOptionDirectory, OptionFileName(".Extension"));

        public static string CurrentOptionEncryptionFileName => Path.Combine(CurrentOptionDirectory, OptionFileName(".Encryption"));

        public static string CurrentOptionSensitiveFileName => Path.Combine(CurrentOptionDirectory, OptionFileName(".Sensitive"));

        public static string CurrentOptionLayoutFileName => Path.Combine(CurrentOptionDirectory, OptionFileName(".Layout"));

        /// <summary>
        /// ".bak" is added after the full name, giving "Base.cfg.bak".
        /// </summary>
        public static string BackupOptionFileName => CurrentOptionFileName + ".bak";

        public static string BackupOptionExtensionFileName => CurrentOptionExtensionFileName + ".bak";

        public static string BackupOptionEncryptionFileName => CurrentOptionEncryptionFileName + ".bak";

        public static string BackupOptionSensitiveFileName => CurrentOptionSensitiveFileName + ".bak";

        /// <summary>
        /// These ignore OptionSource: this one always points to the local folder, and the next one
        /// to the roaming folder.
        /// </summary>
        public static string LocalOptionFileNameRaw => Path.Combine(LocalApplicationDirectory, OptionFileName(string.Empty));

        public static string LocalRoamingOptionFileNameRaw => Path.Combine(ApplicationHomeDirectory, OptionFileName(string.Empty));

        /// <summary>An option file shipped next to the program, copied for a user who has none.</summary>
        public static string RootOptionFileName => Path.Combine(ApplicationDirectory, OptionFileName(string.Empty));

        /// <summary>An administrator's default configuration shipped next to the program.</summary>
        public static string DefaultConfigurationFileName => Path.Combine(ApplicationDirectory, OptionFileName(".Default"));

        /// <summary>
        /// Folders and files under the installation folder are only combined, never created.
        /// </summary>
        public static string ResourcesDirectory => Path.Combine(ApplicationDirectory, "Resources");

        public static string HtmlAssetPath => Path.Combine(ResourcesDirectory, "HtmlAssets");

        public static string ForbiddenPasswordFileName => Path.Combine(ApplicationDirectory, "ForbiddenPasswords.txt");

        /// <summary>
        /// Created on read, like the per-source folders below it.
        /// </summary>
        public static string DataSourceDefaultDirectory => EnsureDirectory(Path.Combine(ApplicationHomeDirectory, "DataSources"));

        /// <summary>
        /// With no selected data source this is the shared DataSources folder itself, so per-source
        /// files then land there.
        /// </summary>
        public static string CurrentDataSourceDirectory => GetDataSourceDirectory(ConnectionManager.DataSource);

        public static string CurrentFavoriteFolderListFileName => Path.Combine(CurrentDataSourceDirectory, "Favorites.xml");

        public static string CurrentMruFileName => Path.Combine(CurrentDataSourceDirectory, "Mru.xml");

        public static string RepositoriesFileName => Path.Combine(CurrentDataSourceDirectory, "Repositories.xml");

        public static string OfflineDataDirectory => EnsureDirectory(Path.Combine(ApplicationHomeDirectory, "Offline"));

        /// <summary>
        /// Yields one folder, and that folder is not created.
        /// </summary>
        public static IEnumerable<string> RecordingDataDirectories
        {
            get { yield return Path.Combine(ApplicationHomeDirectory, "Recordings"); }
        }

        public static string TempDirectory => EnsureDirectory(Path.Combine(ApplicationHomeDirectory, "Temp"));

        /// <summary>The log folder: the option's log path when set, else the application folder.</summary>
        private static string LogDirectory => EnsureDirectory(OptionManager.OptionsLoaded && !string.IsNullOrEmpty(OptionManager.Options.ApplicationLogPath)
            ? OptionManager.Options.ApplicationLogPath
            : ApplicationHomeDirectory);

        /// <summary>
        /// Reading any log name creates the log folder, including a folder named in the options;
        /// before options load, the home folder is used. Names look like "Base.log" and
        /// "Base.Debug.log".
        /// </summary>
        public static string LogFileName => Path.Combine(LogDirectory, OptionFileName(string.Empty, ".log"));

        public static string LogDebugFileName => Path.Combine(LogDirectory, OptionFileName(".Debug", ".log"));

        public static string ConnectionLogFileName => Path.Combine(LogDirectory, OptionFileName(".Connection", ".log"));

        public static string DbLogFileName => Path.Combine(LogDirectory, OptionFileName(".Database", ".log"));

        /// <summary>
        /// Each data source gets a folder named after its ID, created on read; null gives the
        /// shared folder.
        /// </summary>
        public static string GetDataSourceDirectory(BaseConnectionDataSource dataSource)
        {
            return dataSource == null ? DataSourceDefaultDirectory : EnsureDirectory(Path.Combine(DataSourceDefaultDirectory, dataSource.ID.ToString()));
        }

        public static string GetOfflineDataDirectory(BaseConnectionDataSource dataSource = null)
        {
            return dataSource == null ? OfflineDataDirectory : EnsureDirectory(Path.Combine(OfflineDataDirectory, dataSource.ID.ToString()));
        }

        /// <summary>
        /// connectionDataSource must not be null because its ID is read. The name is the ID, then
        /// ".meta" when isMeta, then the extension (".offline" by default), so a meta file is
        /// "&lt;ID&gt;.meta.offline".
        /// </summary>
        public static string GetOfflineFileName(BaseConnectionDataSource connectionDataSource, string extension = null, bool isMeta = false)
        {
            string name = connectionDataSource.ID + (isMeta ? ".meta" : string.Empty) + (extension ?? ".offline");
            return Path.Combine(GetOfflineDataDirectory(connectionDataSource), name);
        }

        public static string[] GetOfflineDataFileNames()
        {
            // Lists the files of every sub folder too, and creates the offline folder if it is
            // missing.
            return Directory.GetFiles(OfflineDataDirectory, "*", SearchOption.AllDirectories);
        }

        public static string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(path);
        }

        public static string GetFileName(string path)
        {
            return Path.GetFileName(path);
        }

        /// <summary>Resolves a relative path, with environment variables expanded, against the current folder.</summary>
        public static string GetFullPath(string fileName)
        {
            // Variables such as "%TEMP%\a.txt" are expanded first, and a relative result is
            // resolved against the process's current folder.
            return Path.GetFullPath(Environment.ExpandEnvironmentVariables(fileName));
        }

        public static string GetFileMD5Hash(string filename)
        {
            using (var stream = File.OpenRead(filename))
            {
                // MD5 of the file content as 32 uppercase hex characters.
                return Convert.ToHexString(MD5.HashData(stream));
            }
        }

        public static decimal GetFileSizeInMB(decimal bytes)
        {
            // Divides by 1,048,576, so 5,242,880 bytes gives 5.
            return bytes / (1024m * 1024m);
        }

        /// <summary>A bare image name is taken from the default image folder; a full path is kept.</summary>
        public static string GetImageNameFromDefaultDirectory(string filename)
        {
            // The name is kept as is when it is empty, already rooted, or no default image folder
            // is set; a relative name with sub folders is combined too.
            if (string.IsNullOrEmpty(filename) || Path.IsPathRooted(filename) || string.IsNullOrEmpty(OptionManager.Options.DefaultImagePath))
                return filename;

            return Path.Combine(OptionManager.Options.DefaultImagePath, filename);
        }

        public static string GetMIMEType(string fileName)
        {
            // Path.GetExtension keeps the dot, so "report.PDF" gives "application/pdf"; no
            // extension or an unknown one gives "application/octet-stream".
            return MimeTypes.TryGetValue(Path.GetExtension(fileName) ?? string.Empty, out var type) ? type : "application/octet-stream";
        }

        public static bool IsRDMFile(string fileName) => HasExtension(fileName, ".rdm");

        public static bool IsRDXFile(string fileName) => HasExtension(fileName, ".rdx");

        public static bool IsRDPConfigurationFile(string fileName) => HasExtension(fileName, ".rdp");

        public static bool IsVNCConfigurationFile(string fileName) => HasExtension(fileName, ".vnc");

        /// <summary>Shortens the name part of a file name to size characters, keeping its extension.</summary>
        public static string ReduceFileNameToSizeX(string fileName, int size = 150)
        {
            // size counts the whole name with its extension, and a name that already fits is
            // returned unchanged.
            if (string.IsNullOrEmpty(fileName) || fileName.Length <= size)
                return fileName;

            string extension = Path.GetExtension(fileName);
            // Only the name part is kept, and any directory in fileName is dropped. With size 10,
            // "abcdefghijkl.txt" keeps 10 - 4 = 6 characters and gives "abcdef.txt".
            return Path.GetFileNameWithoutExtension(fileName).Substring(0, Math.Max(0, size - extension.Length)) + extension;
        }

        /// <summary>Replaces the characters no file system accepts in a file name by '_'.</summary>
        public static string ReplaceInvalidChars(string fileName)
        {
            // Each bad character becomes one '_', so the length stays the same.
            return string.Concat(fileName.Select(c => InvalidFileNameChars.Contains(c) ? '_' : c));
        }

        public static string ReplaceInvalidPathChars(string path)
        {
            // Only characters invalid in a path are replaced, so separators and ':' are kept.
            var invalid = Path.GetInvalidPathChars();
            return string.Concat(path.Select(c => invalid.Contains(c) ? '_' : c));
        }

        public static void WriteAllText(string fileName, string text)
        {
            // Missing parent folders are created first; a bare file name has no directory and is
            // written relative to the current folder.
            string directory = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);

            // An existing file is overwritten.
            File.WriteAllText(fileName, text);
        }

        private static string OptionFileName(string suffix, string extension = OptionExtension)
        {
            // Every option and log name goes through here, so all of them share the descriptor's
            // base name.
            return ApplicationManager.Descriptor.OptionBaseFileName + suffix + extension;
        }

        private static bool HasExtension(string fileName, string extension)
        {
            // The extension argument must include the leading dot, and case is ignored.
            return string.Equals(Path.GetExtension(fileName), extension, StringComparison.OrdinalIgnoreCase);
        }

        private static string EnsureDirectory(string directory)
        {
            // Directory.CreateDirectory does nothing for an existing folder and creates any
            // missing parents; it throws on I/O or permission errors, so every property that uses
            // this can throw.
            Directory.CreateDirectory(directory);
            return directory;
        }
    }
}

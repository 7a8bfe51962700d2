/*
 * Keeps the favorite folders of one data source in a static list guarded by a single lock, and
 * reads and writes them as an XML file in that data source's folder. LoadFolders replaces the
 * list, while AddFolder and DeleteFolder change it only in memory. Nothing reaches disk until
 * SaveFavoriteFolders is called. Loading reads from the data source passed in, but saving writes
 * under ConnectionManager.DataSource, so both must refer to the same source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>The favorite folders of the selected data source, kept in the data source's folder.</summary>
    public static class FavoriteManager
    {
        public static ICustomConnectionFolder[] Folders
        {
            get
            {
                lock (syncRoot)
                {
                    // A copy is taken under the lock, so callers can enumerate it while other
                    // threads edit the list.
                    return folders.Cast<ICustomConnectionFolder>().ToArray();
                }
            }
        }

        public static void LoadFolders(BaseConnectionDataSource dataSource)
        {
            lock (syncRoot)
            {
                // The list is cleared first, so a null data source, a missing file or a failed
                // read leaves it empty rather than holding the previous source's folders.
                folders.Clear();
                if (dataSource == null)
                    return;

                var fileName = Path.Combine(FileManager.GetDataSourceDirectory(dataSource), FavoriteFileName);
                if (!File.Exists(fileName))
                    return;

                try
                {
                    // A file that deserializes to another type gives null through "as" and adds
                    // nothing; null items in the array are skipped.
                    var loaded = SerializationManager.LoadObjectFromFile(fileName, typeof(FavoriteFolder[])) as FavoriteFolder[];
                    if (loaded != null)
                        folders.AddRange(loaded.Where(f => f != null));
                }
                catch (Exception ex)
                {
                    // Any read or parse error is logged without a message to the user, and the
                    // list stays empty.
                    LogManager.LogSilentError(ex);
                }
            }
        }

        public static void AddFolder(string currentGroup, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return;

            lock (syncRoot)
            {
                // Names compare without case under the current culture, and a duplicate is ignored
                // without error.
                if (folders.Any(f => string.Equals(f.Name, name, StringComparison.CurrentCultureIgnoreCase)))
                    return;

                // The name is stored trimmed, and a null group is stored as empty.
                folders.Add(new FavoriteFolder { Name = name.Trim(), Group = currentGroup ?? string.Empty });
            }
        }

        public static void DeleteFolder(string name)
        {
            lock (syncRoot)
            {
                // Removes every folder with that name, ignoring case; an unknown name changes
                // nothing.
                folders.RemoveAll(f => string.Equals(f.Name, name, StringComparison.CurrentCultureIgnoreCase));
            }
        }

        public static void SaveFavoriteFolders()
        {
            // With no selected data source nothing is written.
            if (ConnectionManager.DataSource == null)
                return;

            lock (syncRoot)
            {
                try
                {
                    // Only IOException is caught here; any other exception from serialization
                    // reaches the caller.
                    SerializationManager.SaveObjectToFile(FileManager.CurrentFavoriteFolderListFileName, folders.ToArray());
                }
                catch (IOException ex)
                {
                    LogManager.LogSilentError(ex);
                }
            }
        }

        /// <summary>
        /// The same name FileManager.CurrentFavoriteFolderListFileName uses, so load and save point
        /// at one file.
        /// </summary>
        private const string FavoriteFileName = "Favorites.xml";

        private static readonly List<FavoriteFolder> folders = new List<FavoriteFolder>();
        private static readonly object syncRoot = new object();
    }
}

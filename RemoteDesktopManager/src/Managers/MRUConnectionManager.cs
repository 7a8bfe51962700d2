/*
 * Keeps the IDs of recently used entries, newest first, in a file for the current data source. Add
 * loads the list, moves the entry's ID to the front, trims the list to the maximum set in the
 * options and saves it back. All of this runs under one lock so that concurrent adds do not
 * overwrite each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>The entries used last in the selected data source, most recent first, kept in the data source's folder.</summary>
    public static class MRUConnectionManager
    {
        /// <summary>While set (during data migration), opening or saving entries does not touch the list.</summary>
        public static bool Disabled { get; set; }

        public static void Add(Connection connection)
        {
            if (Disabled || connection == null || ConnectionManager.DataSource == null)
                return;

            lock (syncRoot)
            {
                var fileName = FileManager.CurrentMruFileName;
                var ids = Load(fileName);
                var id = connection.ID.ToString();

                // Removing the ID first keeps each one only once; for example, adding A to [B, A,
                // C] gives [A, B, C].
                ids.RemoveAll(i => string.Equals(i, id, StringComparison.OrdinalIgnoreCase));
                ids.Insert(0, id);

                // The maximum is at least 1, so a zero or negative option still keeps the newest
                // entry; with a maximum of 2, [A, B, C] becomes [A, B].
                int max = Math.Max(1, OptionManager.Options.MRUMaxItem);
                if (ids.Count > max)
                    ids.RemoveRange(max, ids.Count - max);

                try
                {
                    SerializationManager.SaveObjectToFile(fileName, ids.ToArray());
                }
                catch (IOException ex)
                {
                    LogManager.LogSilentError(ex);
                }
            }
        }

        /// <summary>
        /// A missing or unreadable file gives an empty list; the error is logged, not thrown, and
        /// the next save replaces the file.
        /// </summary>
        private static List<string> Load(string fileName)
        {
            if (!File.Exists(fileName))
                return new List<string>();

            try
            {
                return (SerializationManager.LoadObjectFromFile(fileName, typeof(string[])) as string[] ?? new string[0]).ToList();
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return new List<string>();
            }
        }

        private static readonly object syncRoot = new object();
    }
}

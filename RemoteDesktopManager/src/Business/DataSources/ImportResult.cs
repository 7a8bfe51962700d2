using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// The outcome of an import: the entries accepted and how many were skipped, ignored or
    /// overwritten.
    /// </summary>
    public class ImportResult
    {
        private readonly List<Connection> added = new List<Connection>();

        public ImportResult(Connection[] source)
        {
            Source = source ?? new Connection[0];
        }

        /// <summary>The entries offered to the import.</summary>
        public Connection[] Source { get; }

        /// <summary>The entries to add (new ones, overwrites and new copies).</summary>
        public Connection[] Added => added.ToArray();

        public int AddCount => added.Count;

        /// <summary>Duplicates left as they are.</summary>
        public int IgnoreCount { get; private set; }

        /// <summary>Existing entries replaced (also counted in AddCount).</summary>
        public int OverwriteCount { get; private set; }

        /// <summary>Entries refused for lack of rights.</summary>
        public int SkipCount { get; private set; }

        /// <summary>How many outcomes there are to tell the user about.</summary>
        public int NotificationCount => AddCount + IgnoreCount + SkipCount;

        public void Add(Connection connection)
        {
            added.Add(connection);
        }

        public void Ignore()
        {
            IgnoreCount++;
        }

        public void Overwrite()
        {
            OverwriteCount++;
        }

        public void Skip()
        {
            SkipCount++;
        }
    }
}

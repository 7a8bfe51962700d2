/*
 * Gathers what synchronizer runs want changed. Each run fills a SyncConnectionAction with its new,
 * updated, moved, expired and deleted entries. A SyncConnectionResult shared by runs started
 * together collects those actions and counts finished runs under one lock. SyncConnectionLog joins
 * a run's report lines.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What one synchronizer run wants changed, relative to its synchronizer entry (Source).
    /// </summary>
    public class SyncConnectionAction
    {
        /// <summary>
        /// The list setters are private, so only the list contents change afterwards, and a new
        /// action has HasChanges false.
        /// </summary>
        public SyncConnectionAction(Connection source)
        {
            Source = source;
            NewConnections = new List<Connection>();
            UpdatedConnections = new List<Connection>();
            MovedConnections = new List<Connection>();
            ExpiredConnections = new List<Connection>();
            DeletedConnections = new List<Connection>();
        }

        public List<Connection> DeletedConnections { get; private set; }

        public List<Connection> ExpiredConnections { get; private set; }

        /// <summary>
        /// For example, 0 new, 2 updated and the rest empty gives 2 &gt; 0, which is true.
        /// </summary>
        public bool HasChanges => NewConnections.Count + UpdatedConnections.Count + MovedConnections.Count + ExpiredConnections.Count + DeletedConnections.Count > 0;

        public List<Connection> MovedConnections { get; private set; }

        public List<Connection> NewConnections { get; private set; }

        public Connection Source { get; private set; }

        public List<Connection> UpdatedConnections { get; private set; }
    }

    /// <summary>
    /// The outcome of the synchronizer runs started together: their actions, and how many of the
    /// expected runs have finished; it remembers the data source and repository current at start.
    /// </summary>
    public class SyncConnectionResult
    {
        /// <summary>
        /// actions and completedTaskCount change only under sync, so runs on other threads can
        /// report into one result.
        /// </summary>
        private readonly List<SyncConnectionAction> actions = new List<SyncConnectionAction>();
        private readonly object sync = new object();
        private int completedTaskCount;

        public SyncConnectionResult(int taskCount, string dataSourceId, string repositoryId)
        {
            TaskCount = taskCount;
            DataSourceId = dataSourceId;
            RepositoryId = repositoryId;
        }

        public SyncConnectionAction[] Actions
        {
            get
            {
                lock (sync)
                {
                    // Copied under the lock, so callers can enumerate it while runs keep adding.
                    return actions.ToArray();
                }
            }
        }

        /// <summary>
        /// Read without the lock; with TaskCount 3, every expected run has finished once this reads
        /// 3.
        /// </summary>
        public int CompletedTaskCount => completedTaskCount;

        public string DataSourceId { get; private set; }

        public string RepositoryId { get; private set; }

        public int TaskCount { get; private set; }

        public void AddAction(SyncConnectionAction action)
        {
            lock (sync)
            {
                actions.Add(action);
            }
        }

        public void CompleteTask()
        {
            // SyncTypeDescriptor.Sync calls this in a finally block, so a failing run still
            // counts.
            lock (sync)
            {
                completedTaskCount++;
            }
        }
    }

    /// <summary>
    /// The lines a synchronizer run reports, one change a line.
    /// </summary>
    public class SyncConnectionLog
    {
        private readonly StringBuilder message = new StringBuilder();

        public string Message => message.ToString();

        public void AddMessage(string line)
        {
            // Separators go only between lines: "a" then "b" gives "a", CRLF, "b". An empty first
            // line leaves Length at 0, so no separator comes before the next line.
            if (message.Length > 0)
            {
                message.Append(Constants.CRLF);
            }

            message.Append(line);
        }
    }
}

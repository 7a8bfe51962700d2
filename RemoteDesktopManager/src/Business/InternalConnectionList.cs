using System;
using System.Collections.Generic;
using System.Linq;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The entries an engine holds in memory (one item per shown copy: an entry in several groups
    /// appears once per group). Changes mark it dirty until the list is sorted again.
    /// </summary>
    public class InternalConnectionList
    {
        public List<Connection> List
        {
            get
            {
                lock (syncRoot)
                {
                    return list;
                }
            }
        }

        public int Count
        {
            get
            {
                lock (syncRoot)
                {
                    return list.Count;
                }
            }
        }

        /// <summary>The list changed since it was last sorted.</summary>
        public bool IsDirty { get; private set; }

        public void MarkAsDirty()
        {
            IsDirty = true;
        }

        public void Add(Connection connection)
        {
            if (connection == null)
                return;

            lock (syncRoot)
            {
                list.Add(connection);
                IsDirty = true;
            }
        }

        public void AddRange(IEnumerable<Connection> connections)
        {
            if (connections == null)
                return;

            lock (syncRoot)
            {
                list.AddRange(connections.Where(c => c != null));
                IsDirty = true;
            }
        }

        public bool Remove(Connection connection)
        {
            lock (syncRoot)
            {
                var removed = list.Remove(connection);
                IsDirty |= removed;
                return removed;
            }
        }

        public int RemoveAll(Predicate<Connection> match)
        {
            lock (syncRoot)
            {
                var count = list.RemoveAll(match);
                IsDirty |= count > 0;
                return count;
            }
        }

        public void Clear()
        {
            lock (syncRoot)
            {
                list.Clear();
                IsDirty = true;
            }
        }

        public Connection[] ToArray()
        {
            lock (syncRoot)
            {
                return list.ToArray();
            }
        }

        /// <summary>Sorts in the tree order (group, priority, natural name) and clears the dirty mark.</summary>
        public void Sort()
        {
            lock (syncRoot)
            {
                var sorted = list.OrderBy(c => c, Comparer<Connection>.Create(Daldevel.RemoteDesktopManager.Managers.ConnectionManager.SortConnection)).ToList();
                list.Clear();
                list.AddRange(sorted);
                IsDirty = false;
            }
        }

        private readonly List<Connection> list = new List<Connection>();
        private readonly object syncRoot = new object();
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>The sessions opened by this application that are still running.</summary>
    public static class OpenedConnectionManager
    {
        public static ConnectionWatcher[] OpenedConnections
        {
            get
            {
                lock (syncRoot)
                {
                    return watchers.ToArray();
                }
            }
        }

        public static void AddOpenedConnection(ConnectionWatcher watcher)
        {
            if (watcher == null)
                return;

            lock (syncRoot)
            {
                watchers.Add(watcher);
            }

            watcher.Start();
        }

        public static void RemoveOpenedConnection(ConnectionWatcher watcher)
        {
            lock (syncRoot)
            {
                watchers.Remove(watcher);
            }

            watcher?.Dispose();
        }

        /// <summary>The running session of that type opened from the entry.</summary>
        public static ConnectionWatcher FindByConnectionType(Guid connectionID, ConnectionType connectionType)
        {
            return OpenedConnections.FirstOrDefault(w => !w.IsClosed && w.ConnectionID == connectionID && w.ConnectionType == connectionType);
        }

        /// <summary>An entry may be opened again while a session of it runs: as the entry says, else as the option says.</summary>
        public static bool AllowMultipleConnection(Connection connection)
        {
            if (connection == null)
                return false;

            switch ((DefaultBoolean)connection.MetaInformation.AllowMultipleConnections)
            {
                case DefaultBoolean.True:
                    return true;
                case DefaultBoolean.False:
                    return false;
                default:
                    return OptionManager.Options.AllowMultipleConnectionPerSession;
            }
        }

        /// <summary>A saved entry: the running sessions opened from it show its new name and settings.</summary>
        public static void UpdateConnectionInfo(Connection connection)
        {
            if (connection == null)
                return;

            foreach (var watcher in OpenedConnections.Where(w => w.ConnectionID == connection.ID && w.ConnectionResult.Connection != null))
            {
                var opened = watcher.ConnectionResult.Connection;
                opened.Name = connection.Name;
                opened.Group = connection.Group;
                opened.Description = connection.Description;
            }
        }

        private static readonly List<ConnectionWatcher> watchers = new List<ConnectionWatcher>();
        private static readonly object syncRoot = new object();
    }
}

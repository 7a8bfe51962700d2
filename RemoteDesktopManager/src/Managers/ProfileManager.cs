using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Keeps the profiler's entries (timings and profile messages) of this run. Entries of the
    /// profiler levels the options enable also go to the debug log. The viewer of a console
    /// program is standard output: once shown, every entry kept so far and every later one is
    /// printed there.
    /// </summary>
    public static class ProfileManager
    {
        private const int MaxEntries = 10000;

        private static readonly object SyncRoot = new object();
        private static readonly List<string> entries = new List<string>();

        public static bool ViewerShown { get; private set; }

        public static string[] Entries
        {
            get
            {
                lock (SyncRoot)
                {
                    return entries.ToArray();
                }
            }
        }

        public static void Log(string message, ProfilerLevel level)
        {
            string entry = $"{DateTime.Now:HH:mm:ss.fff} [{level}] {message}";
            lock (SyncRoot)
            {
                if (entries.Count >= MaxEntries)
                {
                    entries.RemoveAt(0);
                }

                entries.Add(entry);
            }

            if (OptionManager.Options != null && OptionManager.Options.IsProfilerLevel(level))
            {
                LogManager.LogDebug(message, DebugLevel.Delta);
            }

            if (ViewerShown)
            {
                Console.WriteLine(entry);
            }
        }

        public static void ShowViewer()
        {
            string[] kept;
            lock (SyncRoot)
            {
                ViewerShown = true;
                kept = entries.ToArray();
            }

            foreach (var entry in kept)
            {
                Console.WriteLine(entry);
            }
        }

        public static void Clear()
        {
            lock (SyncRoot)
            {
                entries.Clear();
            }
        }
    }
}

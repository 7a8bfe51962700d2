/*
 * Finds the executables that session types launch. InstallationPathInfo records are looked up by
 * name, ignoring case, first among those registered globally and then among the lists carried by
 * the type descriptors. GetPaths expands a record into ordered candidates: its default paths, then
 * the application directory, then each PATH directory. GetPath returns the first candidate that is
 * an existing file and can report a missing program to the user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Where the programs the session types start are found: the paths a type registers, then
    /// the program's directory, then the PATH.
    /// </summary>
    public static class InstallationPathManager
    {
        /// <summary>
        /// Keys compare ignoring case, so "Tool" and "tool" are one entry.
        /// </summary>
        private static readonly Dictionary<string, InstallationPathInfo> Infos = new Dictionary<string, InstallationPathInfo>(StringComparer.OrdinalIgnoreCase);

        public static void RegisterGlobalInstallationPaths(InstallationPathInfo[] infos)
        {
            lock (Infos)
            {
                foreach (InstallationPathInfo info in infos ?? Array.Empty<InstallationPathInfo>())
                {
                    // A later registration with the same name replaces the earlier one; a null
                    // array registers nothing.
                    Infos[info.Name] = info;
                }
            }
        }

        private static InstallationPathInfo Find(string name)
        {
            lock (Infos)
            {
                if (Infos.TryGetValue(name ?? string.Empty, out InstallationPathInfo info))
                {
                    return info;
                }
            }

            // Searched outside the lock; a registered record wins over a descriptor record of the
            // same name.
            return ConnectionTypeManager.Descriptors.SelectMany(d => d.InstallationPathInfoList)
                .FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Candidate paths, in the order they are tried: with fullPath the executable's full path,
        /// else its directory; withDefault adds the program's directory and the PATH.
        /// </summary>
        public static string[] GetPaths(InstallationPathInfo installationPathInfo, bool fullPath, bool withDefault)
        {
            var paths = new List<string>();
            if (installationPathInfo == null)
            {
                return paths.ToArray();
            }

            // Default paths come first, then the application directory, then the PATH entries in
            // order; a PATH of "/usr/bin:/bin" adds "/usr/bin/<exe>" and "/bin/<exe>".
            var candidates = new List<string>(installationPathInfo.DefaultPaths);
            if (withDefault)
            {
                candidates.Add(Path.Combine(AppContext.BaseDirectory, installationPathInfo.Executable));
                foreach (string directory in (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator, StringSplitOptions.RemoveEmptyEntries))
                {
                    candidates.Add(Path.Combine(directory, installationPathInfo.Executable));
                }
            }

            foreach (string candidate in candidates)
            {
                string path = candidate;
                // A candidate naming an existing directory gets the executable appended; any other
                // string, including a directory that does not exist, is taken as the file path
                // itself.
                if (Directory.Exists(path))
                {
                    path = Path.Combine(path, installationPathInfo.Executable);
                }

                path = fullPath ? path : Path.GetDirectoryName(path);
                // A duplicate keeps its first position, so the earliest source decides the order.
                if (!string.IsNullOrEmpty(path) && !paths.Contains(path))
                {
                    paths.Add(path);
                }
            }

            return paths.ToArray();
        }

        /// <summary>
        /// The first candidate that exists, or null. With select, a missing program is reported.
        /// </summary>
        public static string GetPath(string name, bool fullPath, bool withDefault, bool select)
        {
            InstallationPathInfo info = Find(name);
            if (info == null)
            {
                return null;
            }

            // Full paths are always requested so that File.Exists tests the executable itself; the
            // directory is taken afterwards when fullPath is false.
            foreach (string path in GetPaths(info, true, withDefault))
            {
                if (File.Exists(path))
                {
                    return fullPath ? path : Path.GetDirectoryName(path);
                }
            }

            if (select)
            {
                UIService.ShowErrorMessage(string.Format(MsgResources.ProgramXWasNotFound, info.Executable));
            }

            return null;
        }

        public static bool EnsureConfigured(string name, bool prompt = true)
        {
            return GetPath(name, true, true, prompt) != null;
        }
    }
}

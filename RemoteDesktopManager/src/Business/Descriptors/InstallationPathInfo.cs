using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A program a session type starts: its name (the key of its configured path), the file to run
    /// and the places it is looked for when no path is configured.
    /// </summary>
    public class InstallationPathInfo
    {
        public InstallationPathInfo(string name, string executable, params string[] defaultPaths)
        {
            Name = name;
            Executable = executable;
            DefaultPaths = defaultPaths ?? Array.Empty<string>();
        }

        public string Name { get; }

        public string Executable { get; }

        public string[] DefaultPaths { get; }
    }
}

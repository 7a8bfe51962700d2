using System;
using System.IO;
using System.Reflection;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Shell;
using Xunit;

namespace Tests.App.ImportExport
{
    /// <summary>
    /// The program's services registered in this process as its start does (once), with no
    /// answers on standard input, and a data source of the test's own (an XML file in a folder of
    /// its own) selected and loaded while the test runs.
    /// </summary>
    internal sealed class ImportExportProgram : IDisposable
    {
        private static string home;

        public ImportExportProgram()
        {
            if (!ServiceRegistry.IsRegistered<IUIService>())
            {
                // The program's folders (options, logs, …) go to a folder of the tests, not the user's.
                home = Path.Combine(Path.GetTempPath(), "rdm-impexp-" + Guid.NewGuid().ToString("N"));
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, ".local", "share"));
                typeof(Program).GetMethod("RegisterServices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }

            // Every question takes its default answer (a master key prompt is cancelled).
            Console.SetIn(new StringReader(string.Empty));
            ConsoleInput.ReadLine(null);

            Folder = Path.Combine(Path.GetTempPath(), "rdm-impexp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            ConnectionManager.DataSource = new XmlConnectionDataSource { Name = "Import export", FileName = File("Connections.xml") };
            Assert.True(ConnectionManager.RefreshConnections());
        }

        public string Folder { get; }

        public string File(string name) => Path.Combine(Folder, name);

        public static Connection Rdp(string name, string host, string user, string password)
        {
            var entry = ConnectionManager.CreateConnectionInstance(ConnectionType.RDP, false);
            entry.Name = name;
            entry.Host = host;
            entry.HostUserName = user;
            entry.HostPassword = password;
            return entry;
        }

        public void Dispose()
        {
            ConnectionManager.DataSource = null;
            Directory.Delete(Folder, true);
            if (home != null && Directory.Exists(home))
            {
                // The program makes its folders again when it needs them.
                Directory.Delete(home, true);
            }
        }
    }
}

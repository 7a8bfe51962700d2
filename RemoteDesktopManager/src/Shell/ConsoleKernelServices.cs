using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Core;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Shell
{
    /// <summary>
    /// The opened sessions of the console program are those ConnectionManager keeps watch over
    /// (OpenedConnectionManager); a session is open until its result says it is closed.
    /// </summary>
    public class ConsoleEmbeddedViewService : IEmbeddedViewService
    {
        public int ConnectionCount => OpenResults().Count();

        public IEmbeddedView GetEmbeddedView(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            var result = OpenResults().FirstOrDefault(r => r.Connection != null && r.Connection.ID == connection.ID);
            return result == null ? null : new SessionView(result);
        }

        public IEmbeddedView GetEmbeddedView(ConnectionResult connectionResult)
        {
            return connectionResult?.Connection == null ? null : new SessionView(connectionResult);
        }

        /// <summary>
        /// There is no view to open the release notes in: the new version and its address are
        /// printed.
        /// </summary>
        public void OpenUpdateAvailable(Version version, string webUrl, bool includeBeta, bool autoOpen)
        {
            Console.Out.WriteLine($"A new version is available: {version}{(includeBeta ? " (beta)" : string.Empty)}");
            if (!string.IsNullOrEmpty(webUrl))
            {
                Console.Out.WriteLine(webUrl);
            }
        }

        private static IEnumerable<ConnectionResult> OpenResults()
        {
            var watchers = OpenedConnectionManager.OpenedConnections;
            if (watchers == null)
            {
                yield break;
            }

            foreach (ConnectionWatcher watcher in watchers)
            {
                ConnectionResult result = watcher?.ConnectionResult;
                if (result == null || IsClosed(result))
                {
                    continue;
                }

                yield return result;
            }
        }

        /// <summary>
        /// A session is closed when its result says so, or when the program it runs in has
        /// ended.
        /// </summary>
        private static bool IsClosed(ConnectionResult result)
        {
            if (result is EmbeddedConnectionResult embedded && embedded.IsClosed)
            {
                return true;
            }

            try
            {
                return result.Process is System.Diagnostics.Process process && process.HasExited;
            }
            catch (InvalidOperationException)
            {
                // A process object that was never started (or is gone) holds no session.
                return true;
            }
        }

        private sealed class SessionView : IEmbeddedView
        {
            private readonly ConnectionResult result;

            public SessionView(ConnectionResult result)
            {
                this.result = result;
            }

            public Connection Connection => result.Connection;

            public bool Connected => !IsClosed(result);

            public bool IsRDP => result.Connection != null && result.Connection.ConnectionType == ConnectionType.RDP;
        }
    }

    /// <summary>
    /// The application is the one ApplicationManager describes.
    /// </summary>
    public class ConsoleApplicationService : IApplicationService
    {
        public string ApplicationName => ApplicationManager.ApplicationName;

        public ApplicationDescriptor Descriptor => ApplicationManager.Descriptor;
    }

    /// <summary>
    /// The cloud sign-in runs in a web window the console program does not have: it is refused.
    /// </summary>
    public class ConsoleLucidService : ILucidService
    {
        public object GetLucidAuthenticationWindow()
        {
            UIService.ShowErrorMessage("The cloud sign-in window is not available in the console program.");
            return null;
        }
    }

    /// <summary>
    /// The screens are those of the display when there is one; without a display a session is
    /// sized for a 1920x1080 screen.
    /// </summary>
    public class ConsoleScreenHelperService : IScreenHelperService
    {
        private const int DefaultWidth = 1920;
        private const int DefaultHeight = 1080;
        private const int TitleBarHeight = 30;

        public IScreen GetDestinationScreen(DisplayMonitor displayMonitor)
        {
            try
            {
                if (ThreadManager.Tool is Services.ThreadTool)
                {
                    var screen = Gdk.Screen.Default;
                    if (screen != null && screen.NMonitors > 0)
                    {
                        int index = displayMonitor switch
                        {
                            DisplayMonitor.LastMonitor => screen.NMonitors - 1,
                            DisplayMonitor.FirstMonitor => 0,
                            _ => Math.Max(0, screen.PrimaryMonitor)
                        };
                        index = Math.Min(index, screen.NMonitors - 1);
                        var geometry = screen.GetMonitorGeometry(index);
                        var bounds = new Core.Rectangle(geometry.X, geometry.Y, geometry.Width, geometry.Height);
                        return new Screen(bounds, bounds);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);
            }

            return new Screen(new Core.Rectangle(0, 0, DefaultWidth, DefaultHeight), new Core.Rectangle(0, 0, DefaultWidth, DefaultHeight));
        }

        private sealed class Screen : IScreen
        {
            public Screen(Core.Rectangle bounds, Core.Rectangle workingArea)
            {
                Bounds = bounds;
                WorkingArea = workingArea;
            }

            public Core.Rectangle Bounds { get; }

            public int CaptionHeight => TitleBarHeight;

            public Core.Rectangle WorkingArea { get; }
        }
    }

    /// <summary>
    /// Checking an account of the operating system needs its authentication modules, which the
    /// program does not reach: the check always fails, and says why.
    /// </summary>
    public class ConsoleAuthenticationService : IAuthenticationService
    {
        public bool AuthenticateUser(string userName, string password)
        {
            UIService.ShowErrorMessage("Checking an account of the operating system is not available here.");
            return false;
        }
    }

    /// <summary>
    /// The diagnostic report: the program, the system, the options and the data source.
    /// </summary>
    public class ConsoleDiagnosticService : IDiagnosticService
    {
        public string CreateDiagnosticReport()
        {
            var report = new StringBuilder();
            report.AppendLine("Diagnostic");
            report.AppendLine($"Application: {ApplicationManager.ApplicationName} {SystemService.AssemblyVersion}");
            report.AppendLine($"Runtime: {Environment.Version} ({System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture})");
            report.AppendLine($"OS: {System.Runtime.InteropServices.RuntimeInformation.OSDescription}");
            report.AppendLine($"Started: {ApplicationManager.StartDateTime:u}");
            report.AppendLine($"Application folder: {FileManager.ApplicationHomeDirectory}");
            report.AppendLine($"Options loaded: {OptionManager.OptionsLoaded}");
            var dataSource = ConnectionManager.DataSource;
            report.AppendLine(dataSource == null ? "Data source: none" : $"Data source: {dataSource.Name} ({dataSource.GetType().Name}), ready: {ConnectionManager.IsReady}");
            report.AppendLine($"Opened sessions: {EmbeddedViewService.ConnectionCount}");
            return report.ToString();
        }
    }

    /// <summary>
    /// The private vault is the one PrivateConnectionManager holds.
    /// </summary>
    public class ConsolePrivateConnectionService : IPrivateConnectionService
    {
        public Connection[] Connections => PrivateConnectionManager.Connections ?? new Connection[0];

        public PrivateSearchStringResult FindConnectionIDByName(string searchString, ConnectionType connectionType)
        {
            return PrivateConnectionManager.FindConnectionIDByName(searchString, connectionType);
        }
    }
}

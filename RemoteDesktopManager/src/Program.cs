using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.RemoteDesktopManager.Shell;

namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// The start of the console program. The main thread runs the main loop (GTK's when there is
    /// a display, the console loop otherwise) with the one-second Tick; the start runs beside it:
    /// kernel services, options, unlock, data source, command line, what the main window would
    /// do with the queued request, the side jobs; then it waits for the opened sessions and ends.
    /// </summary>
    public static class Program
    {
        private const int ExitLocked = 2;
        private const int ExitNoDataSource = 3;

        private static readonly ConsoleMainForm MainForm = new ConsoleMainForm(Console.Out);
        private static volatile bool stopRequested;

        public static int Main(string[] args)
        {
            bool hasDisplay = InitializeGtk(ref args);
            ConsoleMainLoop consoleLoop = hasDisplay ? null : new ConsoleMainLoop();
            ThreadManager.Initialize(hasDisplay ? new ThreadTool() : (ThreadManager.IThreadTool)consoleLoop);
            RegisterServices();

            int exitCode = 0;
            var start = new Thread(() =>
            {
                try
                {
                    exitCode = Start(args);
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentErrorWithoutErrorHandling(ex);
                    Console.Error.WriteLine(ex.Message);
                    exitCode = 1;
                }
                finally
                {
                    Services.Application.Shutdown();
                }
            })
            {
                Name = "Start",
                IsBackground = true
            };

            start.Start();
            if (hasDisplay)
            {
                Services.Application.Run(Gtk.Application.Run, () => Gtk.Application.Invoke(delegate { Gtk.Application.Quit(); }));
            }
            else
            {
                Services.Application.Run(consoleLoop.Run, consoleLoop.Quit);
            }

            start.Join();
            return exitCode;
        }

        /// <summary>
        /// The kernel services and the Services classes, each registered as what it implements.
        /// </summary>
        private static void RegisterServices()
        {
            var ui = new ConsoleUIService(MainForm);
            ServiceRegistry.Register<IUIService>(ui);
            ServiceRegistry.Register<IActionService>(new ConsoleActionService());
            ServiceRegistry.Register<IEmbeddedViewService>(new ConsoleEmbeddedViewService());
            ServiceRegistry.Register<IApplicationService>(new ConsoleApplicationService());
            ServiceRegistry.Register<ILucidService>(new ConsoleLucidService());
            ServiceRegistry.Register<IScreenHelperService>(new ConsoleScreenHelperService());
            ServiceRegistry.Register<IAuthenticationService>(new ConsoleAuthenticationService());
            ServiceRegistry.Register<IDiagnosticService>(new ConsoleDiagnosticService());
            ServiceRegistry.Register<IPrivateConnectionService>(new ConsolePrivateConnectionService());
            ServiceRegistry.Register<IProfilerService>(new ProfilerService());

            ServiceRegistry.Register<IConnectionService>(new Services.ConnectionService());
            ServiceRegistry.Register<IConnectionStatusUIService>(new ConnectionStatusUIService());
            ServiceRegistry.Register<IConnectionStringService>(new ConnectionStringService());
            ServiceRegistry.Register<IConnectionTypeService>(new ConnectionTypeService());
            ServiceRegistry.Register<IConsoleService>(new ConsoleService());
            ServiceRegistry.Register<IContactTypeService>(new ContactTypeService());
            ServiceRegistry.Register<ICookiesService>(new CookiesService());
            ServiceRegistry.Register<ICountryService>(new CountryService());
            ServiceRegistry.Register<ICredentialService>(new CredentialService());
            ServiceRegistry.Register<IBaseConnectionTypeService<CredentialResolverConnectionType, CredentialResolverConnectionTypeDescriptor>>(new CredentialTypeService());
            ServiceRegistry.Register<ICustomImageService>(new CustomImageService());
            ServiceRegistry.Register<IDataEntryConnectionTypeService>(new DataEntryConnectionTypeService());
            ServiceRegistry.Register<IDataSourceService>(new DataSourceService());
            ServiceRegistry.Register<IDataSourceTypeService>(new DataSourceTypeService());
            ServiceRegistry.Register<IDocumentTypeService>(new DocumentTypeService());
            ServiceRegistry.Register<IDomainService>(new DomainService());
            ServiceRegistry.Register<IErrorService>(new ErrorService());
            ServiceRegistry.Register<IFileService>(new FileService());
            ServiceRegistry.Register<IGroupConnectionService>(new GroupConnectionService());
            ServiceRegistry.Register<IBaseConnectionTypeService<GroupConnectionType, GroupConnectionTypeDescriptor>>(new GroupConnectionTypeService());
            ServiceRegistry.Register<IHtmlExportService>(new HtmlExportService());
            ServiceRegistry.Register<IImageService>(new ImageService());
            ServiceRegistry.Register<IImportExportService>(new ImportExportService());
            ServiceRegistry.Register<IInstallationPathService>(new InstallationPathService());
            ServiceRegistry.Register<IKeywordsService>(new KeywordsService());
            ServiceRegistry.Register<ILastPassService>(new LastPassService());
            ServiceRegistry.Register<ILocalLogService>(new LocalLogService());
            ServiceRegistry.Register<ILocalizationService>(new LocalizationService());
            ServiceRegistry.Register<ILockService>(new LockService());
            ServiceRegistry.Register(new LogService());
            ServiceRegistry.Register<ISessionToolTypeService>(new SessionToolConnectionTypeService());
            ServiceRegistry.Register<ISupportService>(new Services.SupportService());
            ServiceRegistry.Register<ISyncTypeService>(new SyncTypeService());
            ServiceRegistry.Register<ISystemService>(new Services.SystemService());
            ServiceRegistry.Register<ITeamPassService>(new TeamPassService());
            ServiceRegistry.Register<ITemplateService>(new TemplateService());
            ServiceRegistry.Register<ITrackingService>(new TrackingService());
            ServiceRegistry.Register<ITrayNotifierService>(new TrayNotifierService());
            ServiceRegistry.Register<ITwoFactorService>(new TwoFactorService());
            ServiceRegistry.Register<IUnsafeEncryptionService>(new UnsafeEncryptionService());
            ServiceRegistry.Register<IUpdateService>(new UpdateService());
            ServiceRegistry.Register<IVPNService>(new VPNService());
            ServiceRegistry.Register<IWebBrowserService>(new WebBrowserService());
            ServiceRegistry.Register<IZohoVaultService>(new ZohoVaultService());
        }

        /// <summary>
        /// The start, in the order the managers depend on.
        /// </summary>
        private static int Start(string[] args)
        {
            Console.CancelKeyPress += OnCancelKeyPress;

            ApplicationManager.EnsureApplicationCurrentDirectory();
            OptionManager.LoadOptions();

            if (!Unlock())
            {
                return ExitLocked;
            }

            if (!OptionManager.OptionSensitive.IsLoaded)
            {
                OptionManager.LoadSensitiveOptions();
            }

            // Migrated files are left as they are: the program ends before saving its options.
            EditionMigrationManager.AttemptToMigrate(false);
            if (Services.Application.IsShuttingDown)
            {
                return 0;
            }

            AnalyticsManager.Initialize();
            AnalyticsManager.AddApplicationStartEvent();

            if (!SelectDefaultDataSource())
            {
                return ExitNoDataSource;
            }

            // What the main window's timer does each second: the data source's and the
            // synchronizers' periodic work.
            Services.Application.Tick += DataSourceManager.Tick;
            Services.Application.Tick += SyncTypeManager.Tick;

            UIService.MainFormCreated = true;
            UIService.MainFormReady = true;

            ServiceRegistry.Get<IConsoleService>().Reset();
            int? result = ConsoleManager.ProcessArguments(args);

            // A handled command line (0) may still leave a request for the main window, such as
            // the sessions to close; a failed one (-1) leaves nothing to do.
            bool consumed = true;
            if (result != -1 && AutoOpenManager.HasPending)
            {
                consumed = new AutoOpenConsumer(MainForm).Consume();
            }
            else if (result == null && args.Length == 0)
            {
                MainForm.RefreshView();
            }

            StartSideJobs();
            WaitForSessions();
            Stop();

            return result ?? (consumed ? 0 : 1);
        }

        /// <summary>
        /// Locks the program when its options say so; the application password is then read from
        /// standard input until it is right. False when input ends with the program still locked.
        /// </summary>
        private static bool Unlock()
        {
            var lockService = ServiceRegistry.Get<ILockService>();
            lockService.EnsureLockedIfNeeded();
            while (lockService.IsLocked)
            {
                string password = ConsoleInput.ReadPassword("Application password: ");
                if (password == null)
                {
                    Console.Error.WriteLine("The application is locked.");
                    return false;
                }

                if (!lockService.EnsureApplicationUnlocked(password))
                {
                    Console.Error.WriteLine("Invalid password.");
                }
            }

            return true;
        }

        /// <summary>
        /// The default data source (the local XML data source in the user's application folder
        /// when none is configured) becomes the current one and its entries are loaded.
        /// </summary>
        private static bool SelectDefaultDataSource()
        {
            if (DataSourceManager.DataSources.Length == 0)
            {
                OptionManager.OptionSensitive.InitializeOptionsSensitive();
                OptionManager.SaveOptionsSensitive();
            }

            BaseConnectionDataSource dataSource = DataSourceManager.GetDefaultDataSource();
            if (dataSource == null)
            {
                UIService.ShowErrorMessage(Properties.MsgResources.ConsoleManagerDataSourceNotFound);
                return false;
            }

            ConnectionManager.DataSource = dataSource;
            DataSourceManager.InvokeDataSourceChanged(dataSource, EventArgs.Empty);
            if (!ConnectionManager.RefreshConnections() && !ConnectionManager.IsReady)
            {
                UIService.ShowErrorMessage($"Unable to load the entries of {dataSource.Name}.");
                return false;
            }

            return true;
        }

        private static void StartSideJobs()
        {
            try
            {
                TrayNotifierManager.Initialize();
            }
            catch (Exception ex)
            {
                // Without a notification service (no session bus) the program runs on.
                LogManager.LogDebug(ex, false, true);
            }

            HttpBrowserLinkerManager.Start();
            if (OptionManager.Options.CheckForUpdateAtStartup)
            {
                UpdateManager.CheckForUpdateAsync(true, true);
            }
        }

        /// <summary>
        /// The program lasts as long as the sessions it opened; Ctrl+C closes them.
        /// </summary>
        private static void WaitForSessions()
        {
            bool announced = false;
            while (!stopRequested && !Services.Application.IsShuttingDown && EmbeddedViewService.ConnectionCount > 0)
            {
                if (!announced)
                {
                    Console.Error.WriteLine("Sessions are open; press Ctrl+C to close them and quit.");
                    announced = true;
                }

                Thread.Sleep(500);
            }

            if (stopRequested)
            {
                CloseSessions();
            }

            // The ends of the sessions that ended meanwhile are processed (log, events) before the program ends.
            Array.ForEach(OpenedConnectionManager.OpenedConnections, watcher => watcher.Check());
        }

        private static void CloseSessions()
        {
            var connectionService = ServiceRegistry.Get<IConnectionService>();
            var watchers = OpenedConnectionManager.OpenedConnections;
            if (watchers == null)
            {
                return;
            }

            foreach (ConnectionWatcher watcher in watchers)
            {
                Connection connection = watcher?.ConnectionResult?.Connection;
                if (connection != null)
                {
                    connectionService.CloseConnection(connection);
                }
            }
        }

        private static void Stop()
        {
            OptionManager.SaveAllOptions();
            HttpBrowserLinkerManager.Stop();
            ApplicationManager.Dispose();
        }

        private static void OnCancelKeyPress(object sender, ConsoleCancelEventArgs e)
        {
            if (!stopRequested)
            {
                e.Cancel = true;
                stopRequested = true;
            }
        }

        /// <summary>
        /// GTK (clipboard, tray, images) is used when there is a display to open.
        /// </summary>
        private static bool InitializeGtk(ref string[] args)
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")) &&
                string.IsNullOrEmpty(Environment.GetEnvironmentVariable("WAYLAND_DISPLAY")))
            {
                return false;
            }

            try
            {
                // The Daldevel library maps GTK's Windows library names to the Linux ones when it
                // is loaded: it must be before GTK's first call.
                RuntimeHelpers.RunModuleConstructor(typeof(Daldevel.Utils.StringUtils).Module.ModuleHandle);
                return Gtk.Application.InitCheck("RemoteDesktopManager", ref args);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("GTK is not available: " + ex.Message);
                return false;
            }
        }
    }
}

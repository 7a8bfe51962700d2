/*
 * Turns the program's arguments into actions on remote connections: a sole argument naming an
 * existing file is read as a connection or data-source file, and other arguments go to a lazily
 * built command-line manager whose results ParseParameters copies into static fields and an Action
 * value. Execute then carries out that action, either at once (opening, focusing or reconnecting
 * sessions, changing passwords) or by storing targets and overrides on AutoOpenManager properties.
 * Every Execute* method reads the fields ParseParameters wrote, so parsing must come first.
 * Results are int?: 0 for done, -1 for failure or help, and null when work was stored on
 * AutoOpenManager or the run stopped early without an error.
 */
using Daldevel.Utils;
using Daldevel.Utils.CommandLine;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// All state is static: every run writes into the same fields, and ParseParameters assigns most
    /// of them only when their switch is present, so values from an earlier parse stay in place
    /// unless a later one overwrites them.
    /// </summary>
    public static class ConsoleManager
    {
        #region Switch

        /// <summary>
        /// Each switch constant is used both by Init to register an option and by ParseParameters
        /// to look it up, so changing one string changes both sides together; some carry a trailing
        /// colon and some do not, and the parser receives them as written.
        /// </summary>
        public const string SwitchChangePassword = "changepassword:";
        public const string SwitchClose = "close";
        public const string SwitchCloseApp = "closeapp";
        public const string SwitchCloseOnDisconnect = "CloseOnDisconnect";
        public const string SwitchCloseRdm = "closerdm";
        public const string SwitchConnectionFileName = "connectionfilename";
        public const string SwitchCustomField1 = "customfield1";
        public const string SwitchCustomField2 = "customfield2";
        public const string SwitchCustomField3 = "customfield3";
        public const string SwitchCustomField4 = "customfield4";
        public const string SwitchCustomField5 = "customfield5";
        public const string SwitchDataSource = "datasource:";
        public const string SwitchDepartment = "department:";
        public const string SwitchDomain = "domain";
        public const string SwitchFilter = "filter:";
        public const string SwitchHelp1 = "Help";
        public const string SwitchHelp2 = "?";
        public const string SwitchHost = "host";
        public const string SwitchMacroScript = "macroscript:";
        public const string SwitchOpenConnectionMode = "openconnectionmode";
        public const string SwitchPassword = "password";
        public const string SwitchPort = "port";
        /// <summary>
        /// SwitchProfiler and SwitchRestart keep their leading slash and are matched only by
        /// ProcessArguments when they are the sole argument; Init never registers them with the
        /// command-line manager.
        /// </summary>
        public const string SwitchProfiler = "/profiler";
        public const string SwitchReport = "report:";
        public const string SwitchReportOutput = "reportoutput:";
        public const string SwitchReportSettings = "reportsettings:";
        public const string SwitchRepository = "repository:";
        public const string SwitchRestart = "/Restarting";
        public const string SwitchRestartKeepassPlugin = "KEEPASS";
        public const string SwitchSession = "session:";
        /// <summary>
        /// ProcessArguments looks for this text anywhere inside any argument, while Init registers
        /// it with the slash trimmed, as "Silent".
        /// </summary>
        public const string SwitchSilentStartUp = "/Silent";
        public const string SwitchTabPage = "tabpage";
        public const string SwitchTabTitle = "tabtitle";
        public const string SwitchTemplate = "template";
        public const string SwitchTitle = "title";
        public const string SwitchUsername = "username";

        #endregion

        private const int AttachParentProcess = -1;
        /// <summary>
        /// Chosen by ParseParameters; as an enum field it starts at Open (0) until a parse assigns
        /// another value.
        /// </summary>
        private static ConsoleManager.Action action;
        private static bool attached = true;
        private static bool closeApp;
        private static string connectionfilename;
        /// <summary>
        /// GUIDs taken from the session switch and split on semicolons; CurrentConnections resolves
        /// them to Connection objects on each read.
        /// </summary>
        private static Guid[] connectionIDs;
        private static string customField1;
        private static string customField2;
        private static string customField3;
        private static string customField4;
        private static string customField5;
        /// <summary>
        /// Null when no data source switch was given; ParseParameters assigns it only from a value
        /// that parses as a Guid.
        /// </summary>
        private static Guid? dataSourceID;
        private static string department;
        private static string domain;
        private static string filter;
        private static bool helpFound;
        private static string hostName;
        /// <summary>
        /// Filled only on the macro-script path, where ParseParameters accepts exactly one GUID.
        /// </summary>
        private static Guid[] macroScriptIDs;
        private static string newPassword;
        /// <summary>
        /// Normal unless the openconnectionmode value parses as an OpenConnectionMode member.
        /// </summary>
        private static OpenConnectionMode openConnectionMode;
        private static string password;
        private static string port;
        private static string reportID;
        private static string reportOutput;
        private static string reportSettings;
        private static string repositoryID;
        private static string tabPage;
        private static string tabTitle;
        private static string templateID;
        private static string userName;

        /// <summary>
        /// Execute sets this to the current action with false once a data source is in place;
        /// ExecuteOpen and ExecuteOpenExportReport then replace it with the same action and true.
        /// </summary>
        public static (ConsoleManager.Action command, bool after) AfterLoginAction { get; private set; }

        private static Daldevel.Utils.CommandLine.CommandLineManager commandLineManager;
        /// <summary>
        /// Built on first access. The field is assigned before Init runs because Init returns at
        /// once while the field is null; the property reads inside Init then find the field set and
        /// return it without recursing.
        /// </summary>
        public static Daldevel.Utils.CommandLine.CommandLineManager CommandLineManager
        {
            get
            {
                if (ConsoleManager.commandLineManager != null)
                {
                    return ConsoleManager.commandLineManager;
                }
                ConsoleManager.commandLineManager = new Daldevel.Utils.CommandLine.CommandLineManager();
                ConsoleManager.Init();
                return ConsoleManager.commandLineManager;
            }
        }

        /// <summary>
        /// Set to true by Run for every call that is not a single existing-file argument.
        /// </summary>
        public static bool ConsoleMode { get; private set; }

        /// <summary>
        /// Set when the sole argument equals SwitchRestart, compared case-insensitively.
        /// </summary>
        public static bool RestartSwitchFound { get; private set; }

        /// <summary>
        /// Recomputed on every read: null without a resolvable data source or without session IDs,
        /// otherwise the IDs looked up through the data source engine with unmatched ones dropped.
        /// For IDs {A, B} where only A is found, the result is [A]; if none are found it is an
        /// empty, non-null array.
        /// </summary>
        private static Connection[] CurrentConnections
        {
            get
            {
                if (ConsoleManager.CurrentDataSource == null)
                {
                    return null;
                }

                if (connectionIDs == null || connectionIDs.Length == 0)
                {
                    return null;
                }

                return connectionIDs.Select(c => EngineCurrencyManager.DataSourceEngine.FindConnection(c)).Where(c => c != null).ToArray();
            }
        }

        /// <summary>
        /// Looked up again on every read; null when no data source switch was given or when the
        /// lookup finds no data source for the ID.
        /// </summary>
        private static BaseConnectionDataSource CurrentDataSource
        {
            get { return dataSourceID != null ? DataSourceManager.FindDataSource(dataSourceID.Value, false) : null; }
        }

        /// <summary>
        /// Resolves macroScriptIDs the same way CurrentConnections resolves session IDs, dropping
        /// IDs that match no connection.
        /// </summary>
        private static Connection[] CurrentMacroScript
        {
            get
            {
                if (ConsoleManager.CurrentDataSource == null)
                {
                    return null;
                }

                if (macroScriptIDs == null || macroScriptIDs.Length == 0)
                {
                    return null;
                }

                return macroScriptIDs.Select(macroScriptID => EngineCurrencyManager.DataSourceEngine.FindConnection(macroScriptID)).Where(connection => connection != null).ToArray();
            }
        }

        private static string HelpMessage
        {
            get { return MsgResources.ConsoleManagerHelpMessage; }
        }

        /// <summary>
        /// Execute dispatches Close, Filter, OpenTemplate and OpenQuickConnect before it requires a
        /// data source, and OpenExportReport, ChangePassword, Open and OpenWithMacro after; any
        /// other value ends at the "no action specified" message with -1.
        /// </summary>
        public enum Action
        {
            Open = 0,
            ChangePassword = 1,
            OpenTemplate = 2,
            OpenQuickConnect = 3,
            Close = 4,
            CloseVPN = 5,
            OpenVPN = 6,
            Filter = 7,
            OpenWithMacro = 8,
            OpenExportReport = 9,
        }

        /// <summary>
        /// Starts this executable again with the given arguments through the shell "runas" verb,
        /// which asks for elevation and needs UseShellExecute set to true. If the user refuses
        /// elevation, Process.Start throws a Win32Exception, which this method does not catch.
        /// </summary>
        public static Process ExecuteRestartTask(string arguments)
        {
            var process = Process.Start(new ProcessStartInfo(FileManager.ExecutablePath) { UseShellExecute = true, Verb = "runas", Arguments = arguments });
            if (process != null)
            {
                // Waits at most 20000 ms (20 s); if the new process is still running after that,
                // the method returns it anyway.
                process.WaitForExit(20000);
            }

            return process;
        }

        /// <summary>
        /// The caret is the cmd.exe escape character, so each one is doubled to reach the target
        /// program as a literal: "a^b" becomes "a^^b". The input must not be null.
        /// </summary>
        public static string FormatPasswordForCommandLine(string pass)
        {
            return pass.Replace("^", "^^");
        }

        /// <summary>
        /// Entry point for raw program arguments. A null or empty array returns null, the two
        /// sole-argument slash switches return null after their side effect, and everything else
        /// returns whatever Run returns.
        /// </summary>
        public static int? ProcessArguments(string[] args)
        {
            int? processArgResult = null;
            if (args == null)
            {
                return null;
            }

            var silentMode = args.Any(x => x.IndexOf(SwitchSilentStartUp, StringComparison.InvariantCultureIgnoreCase) != -1);

            // The restart and profiler switches are honored only when they are the whole command
            // line; mixed with other arguments they go to Run like any other text.
            if (args.Length == 1)
            {
                var arg = args[0];
                if (StringUtils.AreCaseInsensitiveEquals(arg, SwitchRestart))
                {
                    ConsoleManager.RestartSwitchFound = true;
                    // Holds the calling thread for 2000 ms (2 s) before startup goes on.
                    Thread.Sleep(2000);
                }
                else if (StringUtils.AreCaseInsensitiveEquals(arg, SwitchProfiler))
                {
                    ProfileManager.ShowViewer();
                }
                else
                {
                    // Run receives the same one-element input and first checks whether it names an
                    // existing file.
                    processArgResult = ConsoleManager.Run(new[] { arg });
                }
            }
            else if (args.Length > 1)
            {
                // Several arguments skip the sole-switch checks and, because Run's file test needs
                // exactly one argument, always take the switch-parsing path.
                processArgResult = ConsoleManager.Run(args);
            }

            return processArgResult;
        }

        /// <summary>
        /// Reading the property first makes sure the manager exists; its options are then reset and
        /// the switches registered again, with the default help message restored. The parsed static
        /// fields are not cleared here.
        /// </summary>
        public static void Reset()
        {
            ConsoleManager.CommandLineManager.Reset();
            ConsoleManager.Init();
        }

        #region Method

        /// <summary>
        /// A single argument that names an existing file bypasses switch parsing and ConsoleMode
        /// entirely. Otherwise the command-line manager parses the arguments, and a false result
        /// from it, or an empty array, ends the run with 0 before Execute is reached.
        /// </summary>
        public static int? Run(string[] args)
        {
            if (args.Length == 1)
            {
                var argument = args[0];
                if (File.Exists(argument))
                {
                    return ConsoleManager.ProcessSingleFileArgument(argument);
                }
            }

            // Set before parsing, so it is already true when parsing fails or the help text is
            // shown.
            ConsoleManager.ConsoleMode = true;
            if (args.Length == 0 || !ConsoleManager.CommandLineManager.Process(args, true))
            {
                return 0;
            }

            return ConsoleManager.Execute();
        }

        /// <summary>
        /// Runs in a fixed order: parse, help, load options, then the actions that need no data
        /// source, then data source checks and loading, the export-report branch, an optional
        /// repository change, connection resolution, and finally the connection-based actions.
        /// Moving a step changes which state the later steps see.
        /// </summary>
        private static int? Execute()
        {
            if (!ConsoleManager.ParseParameters())
            {
                // ParseParameters has already written its own message for bad GUIDs or a missing
                // host; a macro/session value that splits into more than one entry fails here with
                // no message.
                return -1;
            }

            if (ConsoleManager.helpFound)
            {
                return ConsoleManager.ShowHelp();
            }

            // Loaded before dispatch because several Execute* methods read OptionManager.Options,
            // for example OpenSessionShortcutSilent and ReconnectOnDoubleClick.
            if (!OptionManager.OptionsLoaded)
            {
                OptionManager.LoadOptions();
            }

            // These four actions need no data source; ExecuteOpenTemplate attaches one only when
            // it resolves.
            switch (ConsoleManager.action)
            {
                case Action.Close:
                    return ExecuteClose();

                case Action.Filter:
                    return ExecuteFilter();

                case Action.OpenTemplate:
                    return ExecuteOpenTemplate();

                case Action.OpenQuickConnect:
                    return ExecuteQuickConnect();
            }

            // All later actions need a resolvable data source; without one the user gets both an
            // error dialog and a console line.
            if (ConsoleManager.CurrentDataSource == null)
            {
                UIService.ShowErrorMessage(MsgResources.ConsoleManagerDataSourceNotFound);
                ConsoleManager.WriteLine(MsgResources.ConsoleManagerDataSourceNotFound);
                return -1;
            }

            // Connections are reloaded when nothing is loaded yet, when another data source is
            // active, or when the UI engine's cache is empty. For example, with data source X
            // loaded and the switch naming Y, the active source becomes Y and Y's connections are
            // loaded before any session ID is resolved.
            if (ConnectionManager.DataSource == null || ConnectionManager.DataSource.ID != ConsoleManager.CurrentDataSource.ID || EngineCurrencyManager.CurrentUIEngine.ConnectionsCache.Length == 0)
            {
                ConnectionManager.DataSource = ConsoleManager.CurrentDataSource;
                ConnectionManager.LoadConnections(ConsoleManager.CurrentDataSource);

                if (UIService.MainFormCreated)
                {
                    UIService.FrmMain?.RefreshDataSources();
                }
            }

            ConsoleManager.AfterLoginAction = (ConsoleManager.action, false);

            // This branch returns before the repository change and session resolution. When the
            // connection layer is not ready it returns null, leaving only the after-login action
            // set.
            if (ConsoleManager.action == ConsoleManager.Action.OpenExportReport)
            {
                if (!ConnectionManager.IsReady)
                {
                    return null;
                }

                return ConsoleManager.ExecuteOpenExportReport();
            }

            // The repository is switched only when it differs from the active data source's
            // repository. AutoOpenManager.Repository is stored even when the value is not a valid
            // Guid; RepositoryManager.ChangeRepository is called only for a value that parses.
            if (!String.IsNullOrEmpty(repositoryID) && ConnectionManager.DataSource.RepositoryID != repositoryID)
            {
                AutoOpenManager.Repository = repositoryID;
                if (Guid.TryParse(repositoryID, out var id))
                {
                    RepositoryManager.ChangeRepository(id);

                    if (UIService.FrmMain != null && UIService.MainFormCreated)
                    {
                        UIService.FrmMain.RefreshRepositories();
                    }
                }
            }

            // When no session resolves, including when no session switch was given, the data
            // source, department and repository are stored for AutoOpenManager and null is
            // returned, so ChangePassword, Open and OpenWithMacro run only with at least one
            // resolved connection.
            if (ArrayUtils.IsNullOrEmpty(CurrentConnections))
            {
                AutoOpenManager.DataSourceID = CurrentDataSource.ID;

                if (!String.IsNullOrEmpty(department))
                {
                    AutoOpenManager.Department = department;
                }

                if (!String.IsNullOrEmpty(repositoryID))
                {
                    AutoOpenManager.Repository = repositoryID;
                }

                return null;
            }

            switch (ConsoleManager.action)
            {
                case Action.ChangePassword:
                    return ExecuteChangePassword();

                case Action.Open:
                    return ExecuteOpen();

                case Action.OpenWithMacro:
                    return ExecuteOpenWithMacro();
            }

            // Reached only by action values neither switch statement handles.
            ConsoleManager.WriteLine(MsgResources.ConsoleManagerNoActionSpecified + "...");
            return -1;
        }

        /// <summary>
        /// Changes the password of every resolved session and saves each one that accepts the new
        /// value. A connection that refuses gets a message, the loop goes on, and the method still
        /// returns 0; -1 comes only from an empty resolution.
        /// </summary>
        private static int ExecuteChangePassword()
        {
            if (ArrayUtils.IsNullOrEmpty(CurrentConnections))
            {
                return -1;
            }

            // Each read of CurrentConnections looks the IDs up again, so the loop works on the set
            // resolved when the loop begins.
            foreach (var connection in CurrentConnections)
            {
                if (connection.SetPassword(ConsoleManager.newPassword))
                {
                    ConnectionManager.SaveConnection(CurrentDataSource, connection, null, ConnectionDataSourceDestination.Xml, true);
                    ConsoleManager.WriteLine(string.Format(MsgResources.ConsoleManagerPasswordChangedForX + "...", connection.Name));
                }
                else
                {
                    ConsoleManager.WriteLine(string.Format(MsgResources.ConsoleManagerThePpasswordCantBeChangedForX + "...", connection.Name));
                }
            }

            return 0;
        }

        /// <summary>
        /// Uses the raw session IDs rather than resolved connections, since this action runs before
        /// any data source is required; it only flags AutoOpenManager to close those IDs and
        /// returns 0, or -1 when no IDs were given.
        /// </summary>
        private static int? ExecuteClose()
        {
            if (ArrayUtils.IsNullOrEmpty(ConsoleManager.connectionIDs))
            {
                return -1;
            }

            AutoOpenManager.ConnectionIDs = ConsoleManager.connectionIDs;
            AutoOpenManager.Close = true;
            return 0;
        }

        /// <summary>
        /// Stores the filter text and tab page for AutoOpenManager and returns null; no data source
        /// or session is needed.
        /// </summary>
        private static int? ExecuteFilter()
        {
            AutoOpenManager.Filter = ConsoleManager.filter;
            AutoOpenManager.TabPageText = ConsoleManager.tabPage;
            return null;
        }

        #region Open

        /// <summary>
        /// Opens each resolved session. Embedded, VPN and PRTG connections are collected for
        /// AutoOpenManager, and every other connection is opened here. The result is 0 when all
        /// were opened directly and null once any was deferred. For [embedded RDP, external SSH],
        /// the SSH session opens now, the RDP ID goes to AutoOpenManager.ConnectionIDs, and null is
        /// returned.
        /// </summary>
        private static int? ExecuteOpen()
        {
            // Set before the empty check, so it stays (action, true) even when the method returns
            // -1.
            ConsoleManager.AfterLoginAction = (ConsoleManager.action, true);

            if (ArrayUtils.IsNullOrEmpty(CurrentConnections))
            {
                return -1;
            }

            int? result = 0;
            var openWindow = new List<Guid>();
            // Set before the loop, so it is already in place when the loop returns early on a
            // focused session.
            AutoOpenManager.Action = ProtocolHandlerAction.Create;

            foreach (var connection in CurrentConnections)
            {
                // Deferred connections also record the data source, and the repository when one
                // was given, so AutoOpenManager can find them later.
                if (connection.OpenEmbedded || connection.ConnectionType == ConnectionType.VPN || connection.ConnectionType == ConnectionType.PRTG)
                {
                    AutoOpenManager.DataSourceID = CurrentDataSource.ID;
                    if (!String.IsNullOrEmpty(repositoryID))
                    {
                        AutoOpenManager.Repository = repositoryID;
                    }
                    openWindow.Add(connection.ID);
                    result = null;
                }
                else
                {
                    if (!OptionManager.Options.OpenSessionShortcutSilent)
                    {
                        ConsoleManager.WriteLine(string.Format(MsgResources.ConsoleManagerOpeningSessionX + "...", connection.Name), false);
                    }

                    // When only one instance is allowed and the session can be focused, it is
                    // reconnected (if the option allows and it can be closed) or brought to front,
                    // and the method returns null at once. Later connections in the list are
                    // skipped, and the overrides after the loop are not stored.
                    if (!OpenedConnectionManager.AllowMultipleConnection(connection) && ConnectionManager.CanFocusConnection(connection))
                    {
                        if (OptionManager.Options.ReconnectOnDoubleClick && ConnectionManager.CanCloseConnection(connection))
                        {
                            ActionService.Reconnect(connection);
                        }
                        else
                        {
                            ConnectionManager.FocusConnection(connection);
                        }

                        return null;
                    }

                    // A group is selected in the main form, when it exists, and is still passed to
                    // OpenConnection below.
                    if (connection.ConnectionType == ConnectionType.Group)
                    {
                        if (UIService.MainFormCreated)
                        {
                            ((IConnectionSource)UIService.FrmMain).SelectConnection(connection);
                        }
                    }

                    // Always opens in Normal mode here; the parsed openConnectionMode is handed
                    // only to AutoOpenManager after the loop. TicketNumber and Comment are copied
                    // from the opening attributes only when those keys are present.
                    var openConnectionParameter = new OpenConnectionParameter(OpenConnectionMode.Normal);
                    if (AutoOpenManager.OpeningAttributes != null)
                    {
                        var openingAttributes = AutoOpenManager.OpeningAttributes;
                        if (openingAttributes.ContainsKey("TicketNumber"))
                        {
                            openConnectionParameter.TicketNumber = openingAttributes["TicketNumber"];
                        }
                        if (openingAttributes.ContainsKey("Comment"))
                        {
                            openConnectionParameter.Comment = openingAttributes["Comment"];
                        }
                    }
                    ConnectionManager.OpenConnection(connection, openConnectionParameter);
                }
            }

            // The overrides are stored even when every connection was opened directly and
            // openWindow is empty. The password is converted to a SecureString before storage.
            AutoOpenManager.ConnectionIDs = openWindow.ToArray();
            AutoOpenManager.TabTitle = ConsoleManager.tabTitle;
            AutoOpenManager.TabPageText = ConsoleManager.tabPage;
            AutoOpenManager.HostName = ConsoleManager.hostName;
            AutoOpenManager.PortText = ConsoleManager.port;
            AutoOpenManager.UserName = ConsoleManager.userName;
            AutoOpenManager.Domain = ConsoleManager.domain;
            AutoOpenManager.Password = StringUtils.ToSecureString(ConsoleManager.password);
            AutoOpenManager.CustomField1 = ConsoleManager.customField1;
            AutoOpenManager.CustomField2 = ConsoleManager.customField2;
            AutoOpenManager.CustomField3 = ConsoleManager.customField3;
            AutoOpenManager.CustomField4 = ConsoleManager.customField4;
            AutoOpenManager.CustomField5 = ConsoleManager.customField5;
            AutoOpenManager.OpenConnectionMode = ConsoleManager.openConnectionMode;
            return result;
        }
        
        /// <summary>
        /// Only checks that a report ID was parsed: -1 for null or empty, otherwise null, with the
        /// report work left to whatever reads AfterLoginAction.
        /// </summary>
        private static int? ExecuteOpenExportReport()
        {
            ConsoleManager.AfterLoginAction = (ConsoleManager.action, true);

            if (String.IsNullOrEmpty(reportID))
            {
                return -1;
            }
            return null;
        }

        /// <summary>
        /// Needs both a template ID and a host name. An unknown template leaves result true and the
        /// request is stored for AutoOpenManager with null returned; a known template that does not
        /// open embedded returns -1 with nothing stored.
        /// </summary>
        private static int? ExecuteOpenTemplate()
        {
            if (String.IsNullOrEmpty(ConsoleManager.templateID) || String.IsNullOrEmpty(ConsoleManager.hostName))
            {
                ConsoleManager.WriteLine(MsgResources.ConsoleManagerInvalidParameters);
                return -1;
            }

            // A null dataSourceID always gives a null CurrentDataSource, so this stores the data
            // source only when the switch held a non-empty Guid that resolves.
            if ((ConsoleManager.dataSourceID == null || ConsoleManager.dataSourceID != Guid.Empty) && ConsoleManager.CurrentDataSource != null)
            {
                AutoOpenManager.DataSourceID = CurrentDataSource.ID;
            }

            var result = true;
            var template = TemplateManager.FindLocalTemplate(ConsoleManager.templateID);
            if (template != null)
            {
                result = template.OpenEmbedded;
            }

            if (result)
            {
                AutoOpenManager.TemplateID = ConsoleManager.templateID;
                AutoOpenManager.TabPageText = ConsoleManager.tabPage;
                AutoOpenManager.TabTitle = ConsoleManager.tabTitle;
                AutoOpenManager.HostName = ConsoleManager.hostName;
                AutoOpenManager.PortText = ConsoleManager.port;
                AutoOpenManager.UserName = ConsoleManager.userName;
                AutoOpenManager.Domain = ConsoleManager.domain;
                AutoOpenManager.Password = StringUtils.ToSecureString(ConsoleManager.password);
                AutoOpenManager.Action = ProtocolHandlerAction.Create;
                AutoOpenManager.CustomField1 = ConsoleManager.customField1;
                AutoOpenManager.CustomField2 = ConsoleManager.customField2;
                AutoOpenManager.CustomField3 = ConsoleManager.customField3;
                AutoOpenManager.CustomField4 = ConsoleManager.customField4;
                AutoOpenManager.CustomField5 = ConsoleManager.customField5;

                return null;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Opens one playlist with one macro script. Parsing allows exactly one ID of each, so only
        /// index 0 matters. Both must resolve and the session must be a playlist, or -1 is
        /// returned. The playlist name is saved as the last opened one, and the playlist ID plus
        /// macro ID are stored for AutoOpenManager.
        /// </summary>
        private static int? ExecuteOpenWithMacro()
        {
            if (ArrayUtils.IsNullOrEmpty(CurrentConnections))
            {
                return -1;
            }

            if (ArrayUtils.IsNullOrEmpty(CurrentMacroScript))
            {
                return -1;
            }
            var openWindow = new List<Guid>();
            AutoOpenManager.Action = ProtocolHandlerAction.CreateWithMacro;

            // Load the playlist and prepare for macro execution
            var macro = CurrentMacroScript[0];
            var playlist = CurrentConnections[0];
            // The message is written with disableUI false, so when no console is attached it can
            // appear as a UI message.
            if (playlist.ConnectionType != ConnectionType.PlayList)
            {
                ConsoleManager.WriteLine(string.Format(MsgResources.ConsoleManagerOnlyPlaylistsAreSupportedWithTheMacroScriptSwitch + "...", playlist.Name), false);
                return -1;
            }

            openWindow.Add(playlist.ID);

            if (!OptionManager.Options.OpenSessionShortcutSilent)
            {
                ConsoleManager.WriteLine(string.Format(MsgResources.ConsoleManagerOpeningSessionX + "...", playlist.Name), false);
            }

            // When the playlist holds no connection list, -1 is returned after the "opening" line
            // may already have been written.
            var playlistConnectionsCopy = playlist.PlayList.ConnectionPlayList;
            if (playlistConnectionsCopy == null)
            {
                return -1;
            }

            // Saved to options before the hand-off, so the stored name changes even though the
            // playlist itself is opened later.
            OptionManager.Options.LastOpenedPlayList = playlistConnectionsCopy.Name;
            OptionManager.SaveOptions(false);

            AutoOpenManager.ConnectionIDs = openWindow.ToArray();
            AutoOpenManager.PlayListMacroConnectionID = macro.ID;
            return null;
        }

        /// <summary>
        /// Stores a host-based quick connection for AutoOpenManager and returns null; a missing
        /// host returns -1.
        /// </summary>
        private static int? ExecuteQuickConnect()
        {
            if (String.IsNullOrEmpty(ConsoleManager.hostName))
            {
                ConsoleManager.WriteLine(MsgResources.ConsoleManagerInvalidParameters);
                return -1;
            }

            // A connection file must be readable plain XML that deserializes to at least one
            // connection with a non-null first entry; non-XML content shows the encrypted-file
            // error, and an empty result reports "file not found", each returning -1.
            if (!String.IsNullOrEmpty(ConsoleManager.connectionfilename))
            {
                var fileContent = FileUtils.ReadAllText(ConsoleManager.connectionfilename);
                if (!SerializationManager.IsXml(fileContent))
                {
                    UIService.ShowErrorMessage(MsgResources.UnableToOpenEncryptedFile);
                    return -1;
                }

                var fileConnections = (Connection[])SerializationManager.LoadObjectFromString(fileContent, typeof(Connection[]));
                if (fileConnections == null || fileConnections.Length == 0 || fileConnections[0] == null)
                {
                    ConsoleManager.WriteLine(MsgResources.FileNotFound);
                    return -1;
                }
            }

            AutoOpenManager.TabTitle = ConsoleManager.tabTitle;
            AutoOpenManager.TabPageText = ConsoleManager.tabPage;
            AutoOpenManager.HostName = ConsoleManager.hostName;
            AutoOpenManager.PortText = ConsoleManager.port;
            AutoOpenManager.UserName = ConsoleManager.userName;
            AutoOpenManager.Domain = ConsoleManager.domain;
            AutoOpenManager.Password = StringUtils.ToSecureString(ConsoleManager.password);
            // The template is always RDP here, whatever a connection file holds.
            AutoOpenManager.TemplateID = "RDP";
            AutoOpenManager.Action = ProtocolHandlerAction.Create;

            return null;
        }

        #endregion

        /// <summary>
        /// Picks the connection to open from a file's list. Null or empty gives null, and a single
        /// entry is returned as is. Otherwise the first non-playlist whose type and subtype
        /// ConnectionTypeManager can open wins, then the first playlist, else null. For [PlayList
        /// P, unsupported U, supported S] the result is S.
        /// </summary>
        private static Connection FindMainConnection(Connection[] connections)
        {
            if (ArrayUtils.IsNullOrEmpty(connections))
            {
                return null;
            }

            if (connections.Length == 1)
            {
                return connections[0];
            }

            foreach (var connection in connections)
            {
                if (connection.ConnectionType == ConnectionType.PlayList)
                {
                    continue;
                };

                if (ConnectionTypeManager.SupportOpen(connection.ConnectionType, connection.ConnectionSubType))
                {
                    return connection;
                }
            }

            return connections.FirstOrDefault(connection => connection.ConnectionType == ConnectionType.PlayList);
        }

        /// <summary>
        /// Registers every switch that ParseParameters reads. Help has two names (Help and ?) and
        /// tab title two (tabtitle and title) on one option each; all others take a single name.
        /// Boolean options are flags, and value options carry the text ParseParameters reads from
        /// Values.
        /// </summary>
        private static void Init()
        {
            if (ConsoleManager.commandLineManager == null)
            {
                return;
            }

            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new BoolCommandLineOption(ConsoleManager.SwitchHelp1, ConsoleManager.SwitchHelp2));

            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new BoolCommandLineOption(ConsoleManager.SwitchClose));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new BoolCommandLineOption(ConsoleManager.SwitchCloseApp));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new BoolCommandLineOption(ConsoleManager.SwitchCloseRdm));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new BoolCommandLineOption(ConsoleManager.SwitchCloseOnDisconnect));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new BoolCommandLineOption(ConsoleManager.SwitchSilentStartUp.Trim('/')));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchFilter));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchDataSource));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchRepository));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchDepartment));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchSession));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchChangePassword));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchHost));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchPort));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchUsername));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchDomain));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchPassword));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchTabPage));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchTabTitle, ConsoleManager.SwitchTitle));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchTemplate));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchConnectionFileName));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchMacroScript));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchReport));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchReportOutput));
            ConsoleManager.commandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchReportSettings));

            CommandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchCustomField1));
            CommandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchCustomField2));
            CommandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchCustomField3));
            CommandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchCustomField4));
            CommandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchCustomField5));

            CommandLineManager.RegisterCommandLineSwitch(new ValueCommandLineOption(ConsoleManager.SwitchOpenConnectionMode));

            // The help text is the manager's default message as well as what ShowHelp prints.
            ConsoleManager.commandLineManager.DefaultMessage = ConsoleManager.HelpMessage;
        }

        /// <summary>
        /// Reads the parsed options in a fixed precedence and returns false only for invalid input.
        /// A report with an output, each given once, wins first and skips every later switch. Then
        /// a session with a macro script, each given once. Then session IDs, close, filter, and
        /// finally change password, template, connection file, host, or plain Open.
        /// </summary>
        private static bool ParseParameters()
        {
            // Either help name marks help as found; Execute then prints the help text and returns
            // -1 before doing anything else.
            if (((BoolCommandLineOption)ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchHelp1) ?? (BoolCommandLineOption)ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchHelp2)).Found)
            {
                ConsoleManager.helpFound = true;
            }

            BoolCommandLineOption closeOnDisconnectOptions = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchCloseOnDisconnect) as BoolCommandLineOption;
            if (closeOnDisconnectOptions != null && closeOnDisconnectOptions.Found)
            {
                AutoOpenManager.CloseOnDisconnnect = true;
            }

            // Repository and department are read only when a data source switch is present. A data
            // source value that is not a valid Guid makes new Guid throw, which is reported and
            // ends the parse with false.
            ValueCommandLineOption dataSourceOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchDataSource) as ValueCommandLineOption;
            if (dataSourceOption != null && dataSourceOption.Values.Length != 0)
            {
                try
                {
                    ConsoleManager.dataSourceID = new Guid(dataSourceOption.Values[0]);
                    ValueCommandLineOption repositoryOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchRepository) as ValueCommandLineOption;
                    if (repositoryOption != null && repositoryOption.Values.Length != 0)
                    {
                        ConsoleManager.repositoryID = repositoryOption.Values[0];
                    }
                    ValueCommandLineOption departmentOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchDepartment) as ValueCommandLineOption;
                    if (departmentOption != null && departmentOption.Values.Length != 0)
                    {
                        ConsoleManager.department = departmentOption.Values[0];
                    }
                }
                catch
                {
                    ConsoleManager.WriteLine(MsgResources.ConsoleManagerInvalidDataSourceId);
                    return false;
                }
            }

            var reportOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchReport) as ValueCommandLineOption;
            var reportOutputOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchReportOutput) as ValueCommandLineOption;
            var reportSettingsOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchReportSettings) as ValueCommandLineOption;
            // Each of the two switches must carry exactly one value; two report values, for
            // example, skip this branch and parsing goes on as a normal open.
            if (reportOption != null && reportOption.Values.Length == 1 &&
                reportOutputOption != null && reportOutputOption.Values.Length == 1)
            {
                ConsoleManager.action = ConsoleManager.Action.OpenExportReport;

                // Either close switch sets closeApp.
                BoolCommandLineOption closeApp = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchCloseApp) as BoolCommandLineOption;
                BoolCommandLineOption closeRdm = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchCloseRdm) as BoolCommandLineOption;
                ConsoleManager.closeApp = closeApp.Found || closeRdm.Found;

                ConsoleManager.reportOutput = reportOutputOption.Values[0];
                ConsoleManager.reportID = reportOption.Values[0];
                if (reportSettingsOption?.Values != null && reportSettingsOption.Values.Length > 0)
                {
                    ConsoleManager.reportSettings = reportSettingsOption.Values[0];
                }

                return true;
            }

            var macroScriptOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchMacroScript) as ValueCommandLineOption;
            var sessionOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchSession) as ValueCommandLineOption;
            // Both switches must carry exactly one value. The values are still split on
            // semicolons, and a list such as "a;b" gives two entries and returns false without a
            // message, while a non-Guid entry throws into the catch below.
            if (sessionOption != null && sessionOption.Values.Length == 1 &&
                macroScriptOption != null && macroScriptOption.Values.Length == 1)
            {
                ConsoleManager.action = ConsoleManager.Action.OpenWithMacro;

                try
                {
                    var sessions = StringUtils.NullToEmpty(sessionOption.Values[0]).Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    var macros = StringUtils.NullToEmpty(macroScriptOption.Values[0]).Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                    if (sessions.Length != 1 || macros.Length != 1)
                    {
                        return false;
                    }

                    var list = new List<Guid>();
                    list.AddRange(sessions.Select(value => new Guid(value)));
                    ConsoleManager.connectionIDs = list.ToArray();
                    list.Clear();
                    list.AddRange(macros.Select(macroValue => new Guid(macroValue)));
                    ConsoleManager.macroScriptIDs = list.ToArray();
                }
                catch
                {
                    ConsoleManager.WriteLine(MsgResources.ConsoleManagerInvalidSessionOrMacroIdSpecified);
                    return false;
                }

                return true;
            }

            if (sessionOption != null && sessionOption.Values.Length > 0)
            {
                try
                {
                    // Splits on semicolons with empty entries removed: "a;;b" yields two IDs, and
                    // an empty value yields an empty array. Any entry that is not a Guid makes new
                    // Guid throw, so one bad ID rejects the whole switch.
                    ConsoleManager.connectionIDs = StringUtils.NullToEmpty(sessionOption.Values[0]).Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries).Select(value => new Guid(value)).ToArray();
                }
                catch
                {
                    ConsoleManager.WriteLine(MsgResources.ConsoleManagerInvalidSessionIdSpecified);
                    return false;
                }
            }

            // Close returns before tab page, filter, host or credentials are read, so these have
            // no effect alongside it.
            BoolCommandLineOption closeOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchClose) as BoolCommandLineOption;
            if (closeOption != null && closeOption.Found)
            {
                ConsoleManager.action = ConsoleManager.Action.Close;
                return true;
            }

            ValueCommandLineOption tabPageOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchTabPage) as ValueCommandLineOption;
            if (tabPageOption != null && tabPageOption.Values.Length != 0)
            {
                ConsoleManager.tabPage = tabPageOption.Values[0];
            }

            // The tab page is read just above so that a filter run carries it; filter returns
            // before the later switches are read.
            ValueCommandLineOption filterOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchFilter) as ValueCommandLineOption;
            if (filterOption != null && filterOption.Values.Length != 0)
            {
                ConsoleManager.filter = filterOption.Values[0];
                ConsoleManager.action = ConsoleManager.Action.Filter;
                return true;
            }

            ValueCommandLineOption openConnectionModeOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchOpenConnectionMode) as ValueCommandLineOption;
            // Enum.TryParse accepts member names or numeric text, matched case-sensitively; when
            // the switch is missing, empty or unparsable, the mode is forced back to Normal.
            if (openConnectionModeOption == null || openConnectionModeOption.Values.Length == 0 || !Enum.TryParse<OpenConnectionMode>(openConnectionModeOption.Values[0], out ConsoleManager.openConnectionMode))
            {
                ConsoleManager.openConnectionMode = OpenConnectionMode.Normal;
            }

            // Both names belong to one registered option, so the second lookup only matters when
            // the first returns no value option.
            ValueCommandLineOption tabTitleOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchTabTitle) as ValueCommandLineOption ??
                                                    ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchTitle) as ValueCommandLineOption;
            if (tabTitleOption != null && tabTitleOption.Values.Length != 0)
            {
                ConsoleManager.tabTitle = tabTitleOption.Values[0];
            }

            ValueCommandLineOption changePasswordOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchChangePassword) as ValueCommandLineOption;
            ValueCommandLineOption templateOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchTemplate) as ValueCommandLineOption;
            ValueCommandLineOption hostOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchHost) as ValueCommandLineOption;
            ValueCommandLineOption portOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchPort) as ValueCommandLineOption;
            ValueCommandLineOption userNameOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchUsername) as ValueCommandLineOption;
            ValueCommandLineOption domainOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchDomain) as ValueCommandLineOption;
            ValueCommandLineOption paswordOption = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchPassword) as ValueCommandLineOption;

            ValueCommandLineOption connectionFileName = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchConnectionFileName) as ValueCommandLineOption;

            ValueCommandLineOption customfield1Option = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchCustomField1) as ValueCommandLineOption;
            ValueCommandLineOption customfield2Option = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchCustomField2) as ValueCommandLineOption;
            ValueCommandLineOption customfield3Option = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchCustomField3) as ValueCommandLineOption;
            ValueCommandLineOption customfield4Option = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchCustomField4) as ValueCommandLineOption;
            ValueCommandLineOption customfield5Option = ConsoleManager.CommandLineManager.GetCommandLineOptionBySwitch(ConsoleManager.SwitchCustomField5) as ValueCommandLineOption;

            // Host, port, credentials and custom fields are read before the action is chosen, so
            // every later action path sees them.
            if (hostOption != null && hostOption.Values.Length != 0)
            {
                ConsoleManager.hostName = hostOption.Values[0];
            }

            if (portOption != null && portOption.Values.Length != 0)
            {
                ConsoleManager.port = portOption.Values[0];
            }

            if (userNameOption != null && userNameOption.Values.Length != 0)
            {
                ConsoleManager.userName = userNameOption.Values[0];
            }

            if (domainOption != null && domainOption.Values.Length != 0)
            {
                ConsoleManager.domain = domainOption.Values[0];
            }

            if (paswordOption != null && paswordOption.Values.Length != 0)
            {
                ConsoleManager.password = paswordOption.Values[0];
            }

            if (customfield1Option != null && customfield1Option.Values.Length != 0)
            {
                ConsoleManager.customField1 = customfield1Option.Values[0];
            }

            if (customfield2Option != null && customfield2Option.Values.Length != 0)
            {
                ConsoleManager.customField2 = customfield2Option.Values[0];
            }

            if (customfield3Option != null && customfield3Option.Values.Length != 0)
            {
                ConsoleManager.customField3 = customfield3Option.Values[0];
            }

            if (customfield4Option != null && customfield4Option.Values.Length != 0)
            {
                ConsoleManager.customField4 = customfield4Option.Values[0];
            }

            if (customfield5Option != null && customfield5Option.Values.Length != 0)
            {
                ConsoleManager.customField5 = customfield5Option.Values[0];
            }


            // Change password takes priority over template, connection file and host when several
            // are present.
            if (changePasswordOption != null && changePasswordOption.Values.Length != 0)
            {
                ConsoleManager.newPassword = changePasswordOption.Values[0];
                ConsoleManager.action = ConsoleManager.Action.ChangePassword;
            }
            else if (templateOption != null && templateOption.Values.Length != 0)
            {
                // A template or a connection file without a host is rejected here with a message
                // rather than left to the Execute* checks.
                if (hostOption == null || hostOption.Values.Length == 0)
                {
                    ConsoleManager.WriteLine(MsgResources.ConsoleManagerTheHostNameMustBeSpecified);
                    return false;
                }

                ConsoleManager.templateID = templateOption.Values[0];
                ConsoleManager.action = ConsoleManager.Action.OpenTemplate;
            }
            else if (connectionFileName != null && connectionFileName.Values.Length != 0)
            {
                if (hostOption == null || hostOption.Values.Length == 0)
                {
                    ConsoleManager.WriteLine(MsgResources.ConsoleManagerTheHostNameMustBeSpecified);
                    return false;
                }

                ConsoleManager.connectionfilename = connectionFileName.Values[0];
                ConsoleManager.action = ConsoleManager.Action.OpenQuickConnect;
            }
            else if (hostOption != null && hostOption.Values.Length != 0)
            {
                ConsoleManager.action = ConsoleManager.Action.OpenQuickConnect;
            }
            else
            {
                // With none of the above, the action is Open, which acts on the session IDs or,
                // when none resolve, stores the data source for AutoOpenManager.
                ConsoleManager.action = ConsoleManager.Action.Open;
            }

            return true;
        }

        /// <summary>
        /// Handles one existing file by its upper-cased extension: .rdd imports data sources and
        /// returns 0, while .rdm and .rdmj open their main connection. Failures return -1 without
        /// closing the application. Any other extension, or any exception in the first block, ends
        /// in application exit and returns 0.
        /// </summary>
        private static int? ProcessSingleFileArgument(string argument)
        {
            try
            {
                var fileName = argument;
                // Both sides are upper-cased, so "file.RdM" and "file.rdm" match alike.
                var ext = StringUtils.NullToEmpty(Daldevel.Utils.FileUtils.GetExtension(fileName)).ToUpper();

                bool isRDMJump = ext == ".rdmj".ToUpper();
                if (isRDMJump)
                {
                    LogManager.LogDebug($"RDMJump: {fileName}");
                }
                
                // A ".rdd" file defines data sources: those the user lacks join the options.
                if (ext == ".rdd".ToUpper())
                {
                    var dataSources = ImportExportManager.ImportDataSource(fileName);
                    if (dataSources == null)
                    {
                        return -1;
                    }

                    // Only data sources whose ID is not yet known are added, then the sensitive
                    // options are saved; an import that returns null gives -1 with nothing saved.
                    OptionManager.OptionSensitive.DataSourceList.AddRange(dataSources.Where(d => DataSourceManager.FindDataSource(d.ID) == null));
                    OptionManager.SaveOptionsSensitive();
                    return 0;
                }

                if (ext == ".rdm".ToUpper() || ext == ".rdmj".ToUpper())
                {
                    var fileContent = FileUtils.ReadAllText(fileName);
                    // Non-XML content is reported as an encrypted file and returns -1 before the
                    // .rdmj file would be deleted.
                    if (!SerializationManager.IsXml(fileContent))
                    {
                        UIService.ShowErrorMessage(MsgResources.UnableToOpenEncryptedFile);
                        return -1;
                    }
                    var connections = (Connection[])SerializationManager.LoadObjectFromString(fileContent, typeof(Connection[]));

                    // The .rdmj file is deleted right after it is read, before the connection
                    // count is checked, so even a file with no connections is removed; deletion
                    // errors are ignored.
                    if (isRDMJump)
                    {
                        try
                        {
                            File.Delete(fileName);
                        }
                        catch { ; }
                    }

                    if (connections.Length == 0)
                    {
                        return -1;
                    }

                    var mainConnection = FindMainConnection(connections);

                    // An embedded main connection goes to AutoOpenManager together with the whole
                    // list as linked connections and returns null; otherwise it opens here in
                    // Normal mode and 0 is returned.
                    if (mainConnection.OpenEmbedded)
                    {
                        if (isRDMJump)
                        {
                            LogManager.LogDebug("RDMJump: Open Embeded");
                        }
                        AutoOpenManager.Connection = mainConnection;
                        AutoOpenManager.LinkedConnections = connections;
                        AutoOpenManager.Action = ProtocolHandlerAction.Create;
                        return null;
                    }
                    else
                    {
                        if (isRDMJump)
                        {
                            LogManager.LogDebug("RDMJump: Open Default");
                        }
                        ConnectionManager.OpenConnection(mainConnection, OpenConnectionMode.Normal);
                        return 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }

            // Reached for unmatched extensions and after an exception: the application is asked to
            // exit, an error dialog appears if that throws, and shutdown is requested in both
            // cases.
            try
            {
                ApplicationManager.Exit();
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
                UIService.ShowErrorMessage(MsgResources.ConsoleManagerTheApplicationIsUnableToExecuteTheAutoUpdate);
            }

            Services.Application.Shutdown();
            return 0;
        }

        /// <summary>
        /// Help always returns -1, so callers treat a help request like a failed run.
        /// </summary>
        private static int ShowHelp()
        {
            ConsoleManager.WriteLine(ConsoleManager.HelpMessage);
            return -1;
        }

        /// <summary>
        /// Every message is logged at debug level. With a console attached it goes to standard
        /// output. Otherwise it is shown as a UI message only when it is non-empty and the caller
        /// passed disableUI as false, which the "opening session" and playlist messages do.
        /// </summary>
        private static void WriteLine(string value, bool disableUI = true)
        {
            LogManager.LogDebug(value);

            if (ConsoleManager.attached)
            {
                Console.WriteLine(value);
            }
            else if (!string.IsNullOrEmpty(value) & !disableUI)
            {
                UIService.ShowMessage(value);
            }
        }

        #endregion
    }
}

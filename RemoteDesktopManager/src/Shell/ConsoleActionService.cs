/*
 * Serves the shared action interface for the console program. Most members forward to
 * ConnectionManager or DataSourceManager, print to standard output, or warn through NotAvailable
 * and do nothing more. Members that must return a value give false or an empty array when nothing
 * can be done. Results and errors reach the user only through UIService messages and console text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Shell
{
    /// <summary>
    /// The user actions of the console program. Opening and refreshing go to ConnectionManager,
    /// resolving passwords and sensitive values to the data source (DataSourceManager); entries
    /// that are not sessions are executed the way the console can (a web address or a file goes
    /// to the system's opener, a credential is shown without its password, a folder is listed).
    /// Editors and tools that need the application window say so.
    /// </summary>
    public class ConsoleActionService : IActionService
    {
        /// <summary>
        /// The console offers no security analyzer, so this is always false.
        /// </summary>
        public bool SupportEntrySecurityAnalyzer => false;

        public Connection BrowseCredentials(Connection[] connections = null)
        {
            // ?? binds looser than the method call, so a caller's array is used as given. Only the
            // cache fallback is filtered to Credential entries, and with no engine that list is
            // empty.
            var credentials = connections ?? ((Connection[])EngineCurrencyManager.DataSourceEngine?.ConnectionsCache ?? new Connection[0])
                .Where(c => c != null && c.ConnectionType == ConnectionType.Credential).ToArray();
            return UIService.SelectCredential(null, credentials, null, false, false, false, true, false, true);
        }

        public bool CanCopyOTP(Connection currentConnection)
        {
            // Any non-null entry answers true, and CanViewPassword below uses the same rule.
            return currentConnection != null;
        }

        public bool CanViewPassword(Connection currentConnection, bool checkSupportCopyCredentials = true)
        {
            return currentConnection != null;
        }

        /// <summary>
        /// Asks the master key of the current XML data source; false when none is given.
        /// </summary>
        public bool ChangeMasterKey()
        {
            // Only XML data sources have a master key here. Any other source, or none, returns
            // false without a prompt.
            if (!(ConnectionManager.DataSource is BaseXmlConnectionDataSource xmlDataSource))
            {
                return false;
            }

            string masterKey = ConsoleInput.ReadPassword($"Master key of {xmlDataSource.Name}: ");
            if (string.IsNullOrEmpty(masterKey))
            {
                return false;
            }

            xmlDataSource.MasterKeyPassword = masterKey;
            return true;
        }

        public void CheckInAutomaticallyOnClose(Connection connection)
        {
            // Only logs the close; a null entry is ignored.
            if (connection != null)
            {
                LogManager.LogInfo($"{connection.Name}: closed; the check-in is left to the data source.");
            }
        }

        public void EditDataSourceSettings(DataSourceSettingsSections dataSourceSettingsOpenedSection = DataSourceSettingsSections.Usage)
        {
            NotAvailable("Editing the data source settings");
        }

        public void ExecuteEntry(Connection connection, OpenConnectionMode openConnectionMode, OpenConnectionParameter parameter)
        {
            if (connection == null)
            {
                return;
            }

            // Non-session types are handled in console terms; every other type, sessions included,
            // goes to ConnectionManager.
            switch (connection.ConnectionType)
            {
                case ConnectionType.URL:
                    // The host URL is preferred, with the plain host as the fallback. Even if both
                    // are empty, the value is still passed to the browser.
                    string url = ConnectionTypeManager.GetHostUrl(connection);
                    if (string.IsNullOrEmpty(url))
                    {
                        url = ConnectionTypeManager.GetHost(connection);
                    }

                    ServiceRegistry.Get<IWebBrowserService>().OpenBrowserDefault(url);
                    break;

                case ConnectionType.File:
                    OpenWithSystem(ConnectionTypeManager.GetHost(connection));
                    break;

                case ConnectionType.IndependentCredential:
                    string userName = ConnectionTypeManager.GetHostUserName(connection, true);
                    string domain = ConnectionTypeManager.GetHostDomain(connection, true);
                    Console.Out.WriteLine($"{connection.Name}: {(string.IsNullOrEmpty(domain) ? userName : domain + "\\" + userName)}");
                    break;

                case ConnectionType.Group:
                    var mainForm = UIService.FrmMain as IConnectionSource;
                    mainForm?.SelectConnection(connection);
                    // Full path of the group: Group "Servers" and Name "Linux" give
                    // "Servers\Linux", and a top-level group gives its Name alone.
                    string group = string.IsNullOrEmpty(connection.Group) ? (string)connection.Name : connection.Group + "\\" + connection.Name;
                    // Lists only direct members with exactly that path, ignoring case. Sub-groups
                    // and deeper entries, such as those in Servers\Linux\Old, are left out.
                    var entries = ((Connection[])EngineCurrencyManager.DataSourceEngine?.ConnectionsCache ?? new Connection[0])
                        .Where(c => c != null && c.ConnectionType != ConnectionType.Group && string.Equals(c.Group, group, StringComparison.OrdinalIgnoreCase));
                    foreach (var entry in entries)
                    {
                        Console.Out.WriteLine($"  {entry.Name} [{entry.ConnectionType}] {entry.ID}");
                    }

                    break;

                default:
                    // A given parameter wins; openConnectionMode is used only to build one when
                    // parameter is null.
                    ConnectionManager.OpenConnection(connection, parameter ?? new OpenConnectionParameter(openConnectionMode));
                    break;
            }
        }

        public void ExecuteMacroScript(Connection connection, Connection macroScript, ExecuteMacroScriptMode mode, bool waitForExit = false)
        {
            // The macro entry may be null, in which case the message names none.
            NotAvailable($"Running the macro {macroScript?.Name}");
        }

        public void ExecuteTypingMacro(Connection typingMacro, ExecuteMacroScriptMode mode, Connection connection)
        {
            NotAvailable($"Typing the macro {typingMacro?.Name} into a session window");
        }

        /// <summary>
        /// The program runs unregistered; there are no licenses to manage.
        /// </summary>
        public void ManageLicenses(bool licensesOnly = false, string licenseID = null)
        {
            // Shown whatever the arguments.
            UIService.ShowMessage("This copy of the application is not registered: there is no license to manage.");
        }

        public ConnectionResult OpenConnection(Connection currentConnection, OpenConnectionMode openConnectionMode, Dictionary<string, string> openingAttributes = null)
        {
            // Ticket number and comment come from these attribute keys, as in
            // AutoOpenConsumer.Open. The result may be null and is returned unchanged.
            var parameter = new OpenConnectionParameter(openConnectionMode);
            if (openingAttributes != null)
            {
                if (openingAttributes.TryGetValue("TicketNumber", out string ticketNumber))
                {
                    parameter.TicketNumber = ticketNumber;
                }

                if (openingAttributes.TryGetValue("Comment", out string comment))
                {
                    parameter.Comment = comment;
                }
            }

            return ConnectionManager.OpenConnection(currentConnection, parameter);
        }

        public void ParentConnections(Connection parent, Connection[] connections, bool useParentCredentials, bool useInheritedVPN)
        {
            NotAvailable("Linking entries to a parent entry");
        }

        public void Reconnect(Connection connection)
        {
            // Opens the entry again in Normal mode without closing anything first.
            ConnectionManager.OpenConnection(connection, new OpenConnectionParameter(OpenConnectionMode.Normal));
        }

        public void RefreshConnections()
        {
            // Reloads first, then redraws the view if a main form exists.
            ConnectionManager.RefreshConnections();
            UIService.FrmMain?.RefreshView();
        }

        /// <summary>
        /// The dashboard shows the current entries: they are printed.
        /// </summary>
        public void RefreshDashboard()
        {
            // Only the console main form has a selection to print, one line per entry with name,
            // type and host with port; otherwise nothing is written.
            if (UIService.FrmMain is ConsoleMainForm mainForm)
            {
                foreach (var connection in mainForm.SelectedConnections)
                {
                    Console.Out.WriteLine($"{connection.Name} [{connection.ConnectionType}] {ConnectionTypeManager.GetHostWithPort(connection)}");
                }
            }
        }

        public string ResolvePassword(string value)
        {
            return DataSourceManager.ResolvePassword(value);
        }

        public string ResolvePasswordHistory(Connection connection, PasswordHistory passwordHistory)
        {
            return DataSourceManager.ResolvePasswordHistory(connection, passwordHistory);
        }

        public void ResolvePasswords(Connection connectionToResolve)
        {
            DataSourceManager.ResolvePasswords(connectionToResolve);
        }

        public void ResolvePasswords(Connection connectionToResolve, AttachmentItem attachment)
        {
            DataSourceManager.ResolvePasswords(connectionToResolve, attachment);
        }

        public string ResolveSensitive(string value)
        {
            return DataSourceManager.ResolveSensitive(value);
        }

        public string ResolveSensitiveHistory(Connection connection, PasswordHistory passwordHistory)
        {
            return DataSourceManager.ResolveSensitiveHistory(connection, passwordHistory);
        }

        public void ResolveSensitives(Connection connectionToResolve)
        {
            DataSourceManager.ResolveSensitives(connectionToResolve);
        }

        public void ResolveSensitivesAndPasswords(Connection[] connections)
        {
            // A null array, or a null item in it, is skipped.
            if (connections == null)
            {
                return;
            }

            foreach (var connection in connections)
            {
                ResolveSensitivesAndPasswords(connection);
            }
        }

        public void ResolveSensitivesAndPasswords(Connection connectionToResolve)
        {
            if (connectionToResolve == null)
            {
                return;
            }

            // Sensitive values are resolved before passwords, each through the data source.
            DataSourceManager.ResolveSensitives(connectionToResolve);
            DataSourceManager.ResolvePasswords(connectionToResolve);
        }

        public Connection[] UnParentSubConnections(ConnectionEngine engine, Connection[] connections)
        {
            // Returns an empty array, not null, so callers can loop over the result; no entry is
            // changed.
            NotAvailable("Unlinking sub-entries");
            return new Connection[0];
        }

        private static void OpenWithSystem(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                // An entry with no host path shows an error and starts nothing.
                UIService.ShowErrorMessage("The entry names no file.");
                return;
            }

            try
            {
                // xdg-open hands the path to the desktop's default application, and ArgumentList
                // passes it as one argument, so spaces need no quoting. The call does not wait,
                // and the opener's exit code is not checked.
                Process.Start(new ProcessStartInfo("xdg-open") { ArgumentList = { path }, UseShellExecute = false });
            }
            catch (Exception ex)
            {
                // Reached only when the process cannot start, for example when xdg-open is not on
                // the path.
                UIService.ShowErrorMessage($"Unable to open {path}: {ex.Message}");
            }
        }

        private static void NotAvailable(string what)
        {
            // Every action the console cannot do ends here with a warning, and nothing else
            // happens.
            UIService.ShowWarningMessage($"{what} needs the application window; it is not available in the console program.");
        }
    }
}

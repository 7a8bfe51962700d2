/*
 * Runs a command-line request queued in the static AutoOpenManager. Consume first switches the
 * data source, then the repository and filter, so later lookups see the new source. It then takes
 * one action and clears the queue. Entries are found by ID through the current data source engine
 * and opened through ConnectionManager with the request's opening mode and ticket attributes. Only
 * the data source, repository and filter steps use the main form, to refresh its lists; the rest
 * is static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services.Managers;

namespace Daldevel.RemoteDesktopManager.Shell
{
    /// <summary>
    /// Does what the main window does with the request the command line queued in
    /// AutoOpenManager: switch the data source and repository, apply the filter, close the named
    /// sessions, open the queued entries, open a quick connect or a template with the host and
    /// credentials given, or open an entry read from a session file.
    /// </summary>
    public class AutoOpenConsumer
    {
        /// <summary>
        /// Refreshed after the data source, repository or filter changes; the static helpers never
        /// touch it.
        /// </summary>
        private readonly ConsoleMainForm mainForm;

        public AutoOpenConsumer(ConsoleMainForm mainForm)
        {
            this.mainForm = mainForm;
        }

        /// <summary>
        /// Carries out the queued request and clears it. Returns false when part of it failed.
        /// </summary>
        public bool Consume()
        {
            // With nothing queued, reports success without touching the data source, filter or
            // form.
            if (!AutoOpenManager.HasPending)
            {
                return true;
            }

            // &= on bools does not short-circuit, so each step still runs after an earlier one
            // fails, and the result is false if any failed. SwitchRepository and ApplyFilter
            // return nothing and never lower it.
            bool succeeded = true;
            try
            {
                // The data source goes first so that the repository, filter and entry lookups
                // below act on the source the request named.
                succeeded &= SwitchDataSource();
                SwitchRepository();
                ApplyFilter();

                // Only one action runs, in this priority: a close wins over any Action value. A
                // Create with neither Connection nor HostName falls through to opening the
                // ConnectionIDs.
                if (AutoOpenManager.Close)
                {
                    succeeded &= CloseSessions(AutoOpenManager.ConnectionIDs);
                }
                else if (AutoOpenManager.Action == ProtocolHandlerAction.CreateWithMacro)
                {
                    succeeded &= OpenWithMacro();
                }
                else if (AutoOpenManager.Action == ProtocolHandlerAction.Create && AutoOpenManager.Connection != null)
                {
                    succeeded &= Open(AutoOpenManager.Connection);
                }
                else if (AutoOpenManager.Action == ProtocolHandlerAction.Create && !string.IsNullOrEmpty(AutoOpenManager.HostName))
                {
                    succeeded &= QuickConnect();
                }
                else if (AutoOpenManager.ConnectionIDs != null)
                {
                    foreach (var id in AutoOpenManager.ConnectionIDs)
                    {
                        succeeded &= Open(FindEntry(id));
                    }
                }
            }
            finally
            {
                // Clearing in finally keeps a request that threw from running again on the next
                // call; the exception still propagates.
                AutoOpenManager.Clear();
            }

            return succeeded;
        }

        private bool SwitchDataSource()
        {
            // With no data source named, the current one is kept and the step counts as done.
            string dataSourceID = AutoOpenManager.DataSourceID?.ToString();
            if (string.IsNullOrEmpty(dataSourceID))
            {
                return true;
            }

            // The data source the command line named counts when its entries could be loaded.
            if (ConnectionManager.DataSource != null && string.Equals(ConnectionManager.DataSource.ID.ToString(), dataSourceID, StringComparison.OrdinalIgnoreCase))
            {
                return ConnectionManager.IsReady;
            }

            // For an unknown ID, an error is shown, the current data source is kept and the step
            // fails. The later steps still run against the current source.
            BaseConnectionDataSource dataSource = DataSourceManager.FindDataSource(dataSourceID);
            if (dataSource == null)
            {
                UIService.ShowErrorMessage(Properties.MsgResources.ConsoleManagerDataSourceNotFound);
                return false;
            }

            // Set as current before loading, then the form's data source list is refreshed.
            // Success depends on whether the load left the manager ready.
            ConnectionManager.DataSource = dataSource;
            ConnectionManager.LoadConnections(dataSource);
            mainForm.RefreshDataSources();
            return ConnectionManager.IsReady;
        }

        private void SwitchRepository()
        {
            string repository = AutoOpenManager.Repository;
            // Switches only when text is given, a data source is current, the text differs from
            // the current repository ID ignoring case, and it parses as a Guid. Text that is not a
            // Guid is dropped without a message. A null RepositoryID never equals non-empty text,
            // so it switches.
            if (!string.IsNullOrEmpty(repository) && ConnectionManager.DataSource != null &&
                !string.Equals(ConnectionManager.DataSource.RepositoryID?.ToString(), repository, StringComparison.OrdinalIgnoreCase) &&
                Guid.TryParse(repository, out Guid repositoryID))
            {
                RepositoryManager.ChangeRepository(repositoryID);
                mainForm.RefreshRepositories();
            }

            // A department is only logged; nothing is selected by it.
            if (!string.IsNullOrEmpty(AutoOpenManager.Department))
            {
                LogManager.LogInfo($"Department {AutoOpenManager.Department} requested for {ConnectionManager.DataSource?.Name}.");
            }
        }

        private void ApplyFilter()
        {
            // A null filter leaves the form's filter as it is. An empty string is not null, so it
            // replaces the filter.
            if (AutoOpenManager.Filter == null)
            {
                return;
            }

            mainForm.Filter = AutoOpenManager.Filter;
            mainForm.ApplyFilter();
        }

        /// <summary>
        /// Closes the named sessions that this program has open.
        /// </summary>
        private static bool CloseSessions(Guid[] ids)
        {
            // A close request without IDs counts as failed.
            if (ids == null || ids.Length == 0)
            {
                return false;
            }

            bool allClosed = true;
            foreach (var id in ids)
            {
                // Each ID is resolved to an entry in the current data source, then to its open
                // embedded view. A missing view is reported on standard error, and the loop goes
                // on with the next ID.
                IEmbeddedView view = EmbeddedViewService.GetEmbeddedView(FindEntry(id));
                if (view == null)
                {
                    Console.Error.WriteLine($"No session of {id} is open.");
                    allClosed = false;
                    continue;
                }

                // Closes through the registered connection service, using the view's own entry.
                ServiceRegistry.Get<Services.IConnectionService>().CloseConnection(view.Connection);
            }

            return allClosed;
        }

        private static bool OpenWithMacro()
        {
            // The macro entry is looked up once. Without an ID, or when the lookup finds nothing,
            // the entries open without a macro.
            Connection macro = AutoOpenManager.PlayListMacroConnectionID.HasValue ? FindEntry(AutoOpenManager.PlayListMacroConnectionID.Value) : null;
            bool succeeded = true;
            // A request with no IDs opens nothing and still returns true.
            foreach (var id in AutoOpenManager.ConnectionIDs ?? new Guid[0])
            {
                Connection connection = FindEntry(id);
                if (!Open(connection))
                {
                    succeeded = false;
                    continue;
                }

                // The macro runs only on entries that opened, right after each one opens.
                if (macro != null)
                {
                    ActionService.ExecuteMacroScript(connection, macro, ExecuteMacroScriptMode.Execute);
                }
            }

            return succeeded;
        }

        /// <summary>
        /// A quick connect (TemplateID "RDP") or an entry made from a template, with the host, port,
        /// credentials, tab title and custom fields given on the command line.
        /// </summary>
        private static bool QuickConnect()
        {
            // For example, a null or empty TemplateID gives "RDP", while "SSH" stays "SSH".
            string templateID = string.IsNullOrEmpty(AutoOpenManager.TemplateID) ? "RDP" : AutoOpenManager.TemplateID;
            var parameter = new QuickConnectParameter
            {
                QuickConnectType = templateID,
                ConnectionMode = AutoOpenManager.OpenConnectionMode,
                HostName = AutoOpenManager.HostName,
                UserName = AutoOpenManager.UserName,
                Domain = AutoOpenManager.Domain,
                Password = AutoOpenManager.Password,
                TabTitle = AutoOpenManager.TabTitle
            };

            // A missing or non-numeric port leaves Port unset: "3389" sets 3389, while "abc" sets
            // nothing.
            if (int.TryParse(AutoOpenManager.PortText, out int port))
            {
                parameter.Port = port;
            }

            // Custom fields need a real entry, so they apply only to a template ID outside the
            // built-in types. For example, SSH with CustomField1 ignores the field. If the
            // template is not found, the quick connect goes ahead by template ID alone.
            if (HasCustomFields() && !IsBuiltInQuickConnectType(templateID))
            {
                Connection connection = TemplateManager.CreateFromTemplate(templateID);
                if (connection != null)
                {
                    var metaInformation = connection.MetaInformation;
                    // Each field replaces the template's value only when given. An empty string
                    // counts as given and blanks the field.
                    metaInformation.CustomField1Value = AutoOpenManager.CustomField1 ?? metaInformation.CustomField1Value;
                    metaInformation.CustomField2Value = AutoOpenManager.CustomField2 ?? metaInformation.CustomField2Value;
                    metaInformation.CustomField3Value = AutoOpenManager.CustomField3 ?? metaInformation.CustomField3Value;
                    metaInformation.CustomField4Value = AutoOpenManager.CustomField4 ?? metaInformation.CustomField4Value;
                    metaInformation.CustomField5Value = AutoOpenManager.CustomField5 ?? metaInformation.CustomField5Value;
                    parameter.Connection = connection;
                }
            }

            return QuickConnectManager.QuickConnect(parameter);
        }

        private static bool HasCustomFields()
        {
            return AutoOpenManager.CustomField1 != null || AutoOpenManager.CustomField2 != null || AutoOpenManager.CustomField3 != null ||
                   AutoOpenManager.CustomField4 != null || AutoOpenManager.CustomField5 != null;
        }

        /// <summary>
        /// Exact, case-sensitive match: "rdp" is not built in, so it is tried as a template ID.
        /// </summary>
        private static bool IsBuiltInQuickConnectType(string templateID)
        {
            return new[] { "RDP", "ARD", "VNC", "WEB", "SSH" }.Contains(templateID);
        }

        private static bool Open(Connection connection)
        {
            // A null entry, for example an ID that is not in the data source or no loaded engine,
            // is reported as an invalid session ID.
            if (connection == null)
            {
                UIService.ShowErrorMessage(Properties.MsgResources.ConsoleManagerInvalidSessionIdSpecified);
                return false;
            }

            var parameter = new OpenConnectionParameter(AutoOpenManager.OpenConnectionMode);
            Dictionary<string, string> attributes = AutoOpenManager.OpeningAttributes;
            // Only the TicketNumber and Comment attributes are read; others are ignored.
            if (attributes != null)
            {
                if (attributes.TryGetValue("TicketNumber", out string ticketNumber))
                {
                    parameter.TicketNumber = ticketNumber;
                }

                if (attributes.TryGetValue("Comment", out string comment))
                {
                    parameter.Comment = comment;
                }
            }

            ConnectionResult result = ConnectionManager.OpenConnection(connection, parameter);
            // A group counts as opened even when no result comes back; any other entry needs a
            // result.
            return result != null || connection.ConnectionType == ConnectionType.Group;
        }

        private static Connection FindEntry(Guid id)
        {
            // Returns null when no data source engine is loaded.
            return EngineCurrencyManager.DataSourceEngine?.FindConnection(id.ToString());
        }
    }
}

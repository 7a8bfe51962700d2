/*
 * Gives the main window's jobs to a console listing written to the writer it is given. The class
 * holds only the current selection, the filter text and whether the data source is ready.
 * RefreshView calls SetControlStates first, then reads the entries cached by the current UI
 * engine, keeps those matching the filter, sorts them and prints them. Unless asked to keep it, it
 * then drops from the selection any entry it did not print. CurrentGroup and SelectedConnections
 * both come from the selection that SelectConnections sets.
 */
using System;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Shell
{
    /// <summary>
    /// What the main window does, done on the console: refreshing a list prints it (the entries
    /// of the current data source, narrowed by the filter; the data sources; the repository), and
    /// selecting entries makes them the current ones and prints them. There is no tree view.
    /// </summary>
    public class ConsoleMainForm : IMainForm, IConnectionSource
    {
        /// <summary>
        /// Every listing and selection line goes to this writer, not to the console directly.
        /// </summary>
        private readonly TextWriter output;
        /// <summary>
        /// Never null: SelectConnections and RefreshView replace it with an array, which may be
        /// empty.
        /// </summary>
        private Connection[] selectedConnections = new Connection[0];

        public ConsoleMainForm(TextWriter output)
        {
            this.output = output;
        }

        /// <summary>
        /// The folder of the current entry (a folder entry is its own folder); empty at the root.
        /// </summary>
        public string CurrentGroup
        {
            get
            {
                // Only the first selected entry decides the folder.
                var current = selectedConnections.FirstOrDefault();
                if (current == null)
                {
                    return string.Empty;
                }

                if (current.ConnectionType == ConnectionType.Group)
                {
                    // A folder entry named "Servers" in group "Prod" gives "Prod\Servers"; a
                    // folder at the root gives just "Servers".
                    return string.IsNullOrEmpty(current.Group) ? (string)current.Name : current.Group + "\\" + current.Name;
                }

                // An ordinary entry in group "Prod" gives "Prod"; one with no group gives the
                // empty string.
                return current.Group ?? string.Empty;
            }
        }

        /// <summary>
        /// Empty shows every entry; otherwise an entry is shown when the text occurs, ignoring
        /// case, in its name, group, host or description.
        /// </summary>
        public string Filter { get; set; } = string.Empty;

        public Connection[] SelectedConnections => selectedConnections;

        /// <summary>
        /// No tree view exists, so no tree source is offered.
        /// </summary>
        public IEntryTreeSource TreeSource => null;

        /// <summary>
        /// Whether the current data source is loaded, set by SetControlStates; the list header
        /// says it.
        /// </summary>
        public bool DataSourceReady { get; private set; }

        public void ApplyFilter()
        {
            RefreshView();
        }

        public void LoadAllConnectionView()
        {
            RefreshView();
        }

        public void RefreshDataSources()
        {
            var current = ConnectionManager.DataSource;
            output.WriteLine("Data sources:");
            foreach (BaseConnectionDataSource dataSource in DataSourceManager.DataSources)
            {
                // The current data source is marked with "* "; the others are indented by two
                // spaces so the names line up.
                output.WriteLine($"{(current != null && dataSource.ID == current.ID ? "* " : "  ")}{dataSource.Name} ({dataSource.ID})");
            }
        }

        public void RefreshRepositories()
        {
            var dataSource = ConnectionManager.DataSource;
            // Nothing is printed when there is no data source or it has no repository ID.
            if (!string.IsNullOrEmpty(dataSource?.RepositoryID))
            {
                output.WriteLine($"Repository: {dataSource.RepositoryID}");
            }
        }

        public void RefreshSelectedDataSource()
        {
            var dataSource = ConnectionManager.DataSource;
            output.WriteLine(dataSource == null ? "No data source." : $"Data source: {dataSource.Name}");
        }

        public void RefreshView()
        {
            RefreshView(false);
        }

        /// <summary>
        /// Prints the entries of the current data source that match the filter.
        /// </summary>
        public void RefreshView(bool keepSelection)
        {
            // Runs before printing so that the "not loaded" note below matches the data source as
            // it is now.
            SetControlStates();
            // Without a current UI engine, or without a cache, the list is empty and only the
            // header is printed.
            Connection[] connections = EngineCurrencyManager.CurrentUIEngine?.ConnectionsCache ?? new Connection[0];
            // Sorted by group, then by name, both ignoring case; entries without a group come
            // first because their group sorts as the empty string.
            var shown = connections.Where(c => c != null && Matches(c)).OrderBy(c => (string)c.Group ?? string.Empty, StringComparer.OrdinalIgnoreCase).ThenBy(c => (string)c.Name, StringComparer.OrdinalIgnoreCase).ToArray();
            output.WriteLine(string.IsNullOrEmpty(Filter) ? $"Entries ({shown.Length}):" : $"Entries matching \"{Filter}\" ({shown.Length}):");
            if (!DataSourceReady)
            {
                output.WriteLine("  (the data source is not loaded)");
            }

            foreach (var connection in shown)
            {
                // Each line shows the group path, type and ID, for example "  Prod\web01 [RDP]
                // <id>".
                string path = string.IsNullOrEmpty(connection.Group) ? (string)connection.Name : connection.Group + "\\" + connection.Name;
                output.WriteLine($"  {path} [{connection.ConnectionType}] {connection.ID}");
            }

            if (!keepSelection)
            {
                // Entries that the filter now hides drop out of the selection; with keepSelection
                // the selection stays as it was.
                selectedConnections = selectedConnections.Where(shown.Contains).ToArray();
            }
        }

        public void SelectConnection(Connection connection)
        {
            SelectConnections(connection == null ? new Connection[0] : new[] { connection });
        }

        public void SelectConnections(Connection[] connections)
        {
            // A null array becomes empty and null items are dropped; each remaining entry is
            // printed on its own "Selected:" line.
            selectedConnections = connections?.Where(c => c != null).ToArray() ?? new Connection[0];
            foreach (var connection in selectedConnections)
            {
                output.WriteLine($"Selected: {connection.Name} [{connection.ConnectionType}] {connection.ID}");
            }
        }

        public void SetControlStates()
        {
            // Ready needs both a current data source and ConnectionManager reporting it ready.
            DataSourceReady = ConnectionManager.DataSource != null && ConnectionManager.IsReady;
        }

        private bool Matches(Connection connection)
        {
            if (string.IsNullOrEmpty(Filter))
            {
                return true;
            }

            return Contains(connection.Name) || Contains(connection.Group) || Contains(connection.Host) || Contains(connection.Description);
        }

        private bool Contains(string value)
        {
            // A null field never matches, so entries without a host or description are judged on
            // their other fields.
            return value != null && value.IndexOf(Filter, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}

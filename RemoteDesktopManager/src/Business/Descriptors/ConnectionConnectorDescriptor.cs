using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Pairs a registered type with what opens it. ConnectionTypeManager.AddDescriptor binds the
    /// descriptor; CreateConnector gives the connector ConnectionManager.OpenConnection calls.
    /// </summary>
    public abstract class ConnectionConnectorDescriptor
    {
        public ConnectionTypeDescriptor Descriptor { get; set; }

        public abstract BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode);

        public virtual void AfterConnect(Connection connection)
        {
            LogManager.LogDebug($"{Descriptor.Name} opened: {Descriptor.GetHostWithPort(connection)}", DebugLevel.Debug);
        }

        /// <summary>
        /// Releases the process handle of an external session once it has ended.
        /// </summary>
        public virtual void AfterClose(ConnectionResult connectionResult)
        {
            var process = connectionResult.Process as System.Diagnostics.Process;
            if (process != null && process.HasExited)
            {
                process.Dispose();
            }
        }

        /// <summary>
        /// The type's fields for the HTML export; the password only when the export asks for it,
        /// protected (encrypted with the export's password, masked without one).
        /// </summary>
        public virtual IEnumerable<OverviewRow> ExportToHtml(Connection connection, HtmlExportParameters parameters)
        {
            string[] columns = Descriptor.GetCsvColumns(connection);
            string[] values = Descriptor.GetCsvValues(connection, false);
            var rows = new List<OverviewRow>();
            for (int i = 0; i < columns.Length && i < values.Length; i++)
            {
                if (columns[i] != "Password")
                {
                    rows.Add(new OverviewRow { Label = columns[i], Value = values[i] });
                }
                else if (parameters.IncludeConnectionPassword)
                {
                    rows.Add(new OverviewRowPassword(columns[i], Descriptor.GetHostPassword(connection), parameters.Password, parameters.Mode != HtmlExportMode.Internal));
                }
            }

            return rows;
        }
    }
}

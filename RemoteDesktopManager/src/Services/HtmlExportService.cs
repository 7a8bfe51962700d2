/*
 * Exposes the HTML export helpers of HtmlExportManager through IHtmlExportService, so export code
 * can build whole documents, table rows, date cells and item blocks through one service object.
 * Apart from ToDateString, every method forwards its arguments unchanged to the manager. The two
 * writer methods append to a StringBuilder that the caller owns and passes in.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.Collections.Generic;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class HtmlExportService : IHtmlExportService
    {
        public string ServiceName
        {
            get
            {
                return nameof(HtmlExportService);
            }
        }

        public string Export(List<Connection> connections, string title, HtmlExportParameters parameters)
        {
            return HtmlExportManager.Export(connections, title, parameters);
        }

        public string GetImageFromConnection(Connection connection)
        {
            return HtmlExportManager.GetImageFromConnection(connection);
        }

        /// <summary>
        /// showWhenNoData defaults to false; what is rendered for an empty rows array is decided by
        /// the manager.
        /// </summary>
        public string GetRowTable(string[] cols, string[][] rows, bool showWhenNoData = false)
        {
            return HtmlExportManager.GetRowTable(cols, rows, showWhenNoData);
        }

        public string GetRowValueDate(DateTime? dateTime, bool longDateFormat = false)
        {
            return HtmlExportManager.GetRowValueDate(dateTime, longDateFormat);
        }

        public string ToDateString(DateTime? dateTime)
        {
            // Formats here instead of in the manager: a null date yields an empty string through
            // the null-conditional and coalescing operators, and a value is formatted with the
            // pattern FormatManager.GetDateFormat returns for false, using the current culture for
            // any culture-specific parts.
            return dateTime?.ToString(FormatManager.GetDateFormat(false)) ?? string.Empty;
        }

        public void WriteItemContentEnd(StringBuilder div)
        {
            HtmlExportManager.WriteItemContentEnd(div);
        }

        public void WriteItemContentStart(string htmlStyleName, StringBuilder div)
        {
            HtmlExportManager.WriteItemContentStart(htmlStyleName, div);
        }
    }
}

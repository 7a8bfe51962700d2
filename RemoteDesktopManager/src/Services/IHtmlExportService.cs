/*
 * Defines HTML export of connections: a full export that returns a string, plus helpers for image,
 * table, date and item-wrapper fragments.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.Collections.Generic;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered HtmlExportService.
    /// </summary>
    public interface IHtmlExportService : IService
    {
        string Export(List<Connection> connections, string title, HtmlExportParameters parameters);
        string GetImageFromConnection(Connection connection);
        /// <summary>
        /// rows is a jagged array with one string[] per row; showWhenNoData defaults to false.
        /// </summary>
        string GetRowTable(string[] cols, string[][] rows, bool showWhenNoData = false);
        string GetRowValueDate(DateTime? dateTime, bool longDateFormat = false);
        string ToDateString(DateTime? dateTime);
        /// <summary>
        /// These two members return void and write into the StringBuilder the caller passes, while
        /// the other members return their text.
        /// </summary>
        void WriteItemContentEnd(StringBuilder div);
        void WriteItemContentStart(string htmlStyleName, StringBuilder div);
    }
}


/*
 * Defines import and export between Connection objects and files or strings in RDM, RDP, CSV, HTML
 * and XML forms. It also covers data source import and export, and reading or unprotecting content
 * with a master key.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered ImportExportService.
    /// </summary>
    public interface IImportExportService : IService
    {
        Connection BuildRDPConnection(string rdpContent);
        string ExistList(string computer, string ip);
        /// <summary>
        /// The CSV connection exporter takes an IEnumerable&lt;Connection&gt;, while the HTML and
        /// XML exporters take arrays. All three take a password, and the HTML one also takes
        /// isIncludeCreationMetadata.
        /// </summary>
        void ExportConnectionToCsvFile(IEnumerable<Connection> connections, string fileName, string password);
        void ExportConnectionToHtmlFile(Connection[] connections, string fileName, string password, bool isIncludeCreationMetadata);
        void ExportConnectionToXmlFile(Connection[] connections, string fileName, string password);
        bool ExportDataSource(string fileName, BaseConnectionDataSource dataSource);
        string ExportToRDMString(Connection[] connections, ConnectionExportSettings connectionExportSettings, bool showWaitProgress = true);
        void ExportToCsvFile(string fileName, Connection[] connections, bool includeDetails);
        void ExportToRDMFile(string fileName, Connection[] connections, ConnectionExportSettings settings);
        void ExportToRDPFile(Connection connection, string fileName, OpenConnectionMode openConnectionMode);
        BaseConnectionDataSource[] ImportDataSource(string fileName);
        ImportResult ImportFromRDMFile(string currentGroup, string fileName, ImportParameter parameters = null);
        /// <summary>
        /// This overload takes an already loaded RDMExport instead of a file name.
        /// callBeforeImportFromFile defaults to true and parameters to null.
        /// </summary>
        ImportResult ImportFromRDMFile(string currentGroup, RDMExport export, bool callBeforeImportFromFile = true, ImportParameter parameters = null);
        bool ImportFromRDPBytes(Connection connection, byte[] bytes);
        void ImportOrLinkFiles(IEnumerable<string> fileNames, bool silent, string currentGroup);
        /// <summary>
        /// masterkey defaults to null here, while Unprotect below requires its master key argument.
        /// </summary>
        Connection[] ReadConnectionsFromRDMFile(string fileName, string masterkey = null);
        string Unprotect(string content, string masterKey);
        string WriteToRDP(Connection connection, OpenConnectionMode openConnectionMode);
    }
}


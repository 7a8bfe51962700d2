/*
 * Gives IImportExportService callers access to ImportExportManager for moving connections in and
 * out of RDP text, RDM exports, CSV, XML and HTML files and data-source files. Each method
 * forwards to the manager and the class has no fields, so all state and file handling live in the
 * manager. Imports return built Connection objects, arrays or ImportResult values, while exports
 * either write to a file name or return a string. RDM data can be imported from a file name or
 * from an RDMExport the caller already holds.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class ImportExportService : IImportExportService
    {
        public string ServiceName
        {
            get
            {
                return nameof(ImportExportService);
            }
        }

        /// <summary>
        /// Builds a connection from RDP file text; WriteToRDP goes the other way, producing such
        /// text from a connection.
        /// </summary>
        public Connection BuildRDPConnection(string rdpContent)
        {
            return ImportExportManager.BuildRDPConnection(rdpContent);
        }

        public string ExistList(string computer, string ip)
        {
            return ImportExportManager.ExistList(computer, ip);
        }

        public void ExportConnectionToCsvFile(IEnumerable<Connection> connections, string fileName, string password)
        {
            ImportExportManager.ExportConnectionToCsvFile(connections, fileName, password);
        }

        /// <summary>
        /// The manager call receives a fixed true ahead of the metadata flag, so that argument
        /// cannot be set by callers of this service.
        /// </summary>
        public void ExportConnectionToHtmlFile(Connection[] connections, string fileName, string password, bool isIncludeCreationMetadata)
        {
            ImportExportManager.ExportConnectionToHtmlFile(connections, fileName, password, true, isIncludeCreationMetadata);
        }

        public void ExportConnectionToXmlFile(Connection[] connections, string fileName, string password)
        {
            ImportExportManager.ExportConnectionToXmlFile(connections, fileName, password);
        }

        public bool ExportDataSource(string fileName, BaseConnectionDataSource dataSource)
        {
            return ImportExportManager.ExportDataSource(fileName, dataSource);
        }

        /// <summary>
        /// showWaitProgress defaults to true and is forwarded with the settings object unchanged.
        /// </summary>
        public string ExportToRDMString(Connection[] connections, ConnectionExportSettings connectionExportSettings, bool showWaitProgress = true)
        {
            return ImportExportManager.ExportToRDMString(connections, connectionExportSettings, showWaitProgress);
        }

        public void ExportToCsvFile(string fileName, Connection[] connections, bool includeDetails)
        {
            ImportExportManager.ExportToCsvFile(fileName, connections, includeDetails);
        }

        public void ExportToRDMFile(string fileName, Connection[] connections, ConnectionExportSettings settings)
        {
            ImportExportManager.ExportToRDMFile(fileName, connections, settings);
        }

        public void ExportToRDPFile(Connection connection, string fileName, OpenConnectionMode openConnectionMode)
        {
            ImportExportManager.ExportToRDPFile(connection, fileName, openConnectionMode);
        }

        public BaseConnectionDataSource[] ImportDataSource(string fileName)
        {
            return ImportExportManager.ImportDataSource(fileName);
        }

        /// <summary>
        /// parameters defaults to null and is passed on as null; currentGroup is forwarded
        /// unchanged.
        /// </summary>
        public ImportResult ImportFromRDMFile(string currentGroup, string fileName, ImportParameter parameters = null)
        {
            return ImportExportManager.ImportFromRDMFile(currentGroup, fileName, parameters);
        }

        /// <summary>
        /// Starts from an RDMExport the caller already holds instead of a file name;
        /// callBeforeImportFromFile defaults to true.
        /// </summary>
        public ImportResult ImportFromRDMFile(string currentGroup, RDMExport export, bool callBeforeImportFromFile = true, ImportParameter parameters = null)
        {
            return ImportExportManager.ImportFromRDMFile(currentGroup, export, callBeforeImportFromFile, parameters);
        }

        public bool ImportFromRDPBytes(Connection connection, byte[] bytes)
        {
            return ImportExportManager.ImportFromRDPBytes(connection, bytes);
        }

        public void ImportOrLinkFiles(IEnumerable<string> fileNames, bool silent, string currentGroup)
        {
            ImportExportManager.ImportOrLinkFiles(fileNames, currentGroup);
        }

        /// <summary>
        /// masterkey defaults to null and is forwarded as is; how a file needing a key is handled
        /// without one is decided by the manager.
        /// </summary>
        public Connection[] ReadConnectionsFromRDMFile(string fileName, string masterkey = null)
        {
            return ImportExportManager.ReadConnectionsFromRDMFile(fileName, masterkey);
        }

        public string Unprotect(string content, string masterKey)
        {
            return ImportExportManager.Unprotect(content, masterKey);
        }

        /// <summary>
        /// Returns RDP text for the connection; ExportToRDPFile takes the same openConnectionMode
        /// but writes to a file name instead.
        /// </summary>
        public string WriteToRDP(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return ImportExportManager.WriteToRDP(connection, openConnectionMode);
        }
    }
}

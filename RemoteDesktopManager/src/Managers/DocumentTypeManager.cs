/*
 * Resolves document-type descriptors for document connections and materializes a connection's
 * document as bytes, text or a file path. A fixed, ordered registry of descriptors is built once
 * by the static constructor. The Find overloads scan that registry by extension or by type and
 * subtype, and most capability and filter queries go through them. The export methods branch on
 * the document's data mode: data held in the connection, data held as a protected attachment, or
 * an external filename. An external filename that is an http or https URL is first downloaded into
 * the temp directory. Offline-sync size checks and read-only handling on open also live here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Presentation;
using Daldevel.Utils;
using System.IO;
using Daldevel.ConfigurationManager;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;

using Path = System.IO.Path;
using File = System.IO.File;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class DocumentTypeManager
    {
        /// <summary>
        /// Registry of known descriptors, in the order Load adds them; every lookup returns the
        /// first match, so that order sets precedence.
        /// </summary>
        private static readonly List<DocumentTypeDescriptor> descriptors;

        /// <summary>
        /// Runs once, before first use of any member, so every lookup sees the full registry.
        /// </summary>
        static DocumentTypeManager()
        {
            descriptors = new List<DocumentTypeDescriptor>();
            Load();
        }

        /// <summary>
        /// Returns a copy, so callers cannot add to or reorder the registry.
        /// </summary>
        public static DocumentTypeDescriptor[] Descriptors => descriptors.ToArray();

        /// <summary>
        /// Warns, without blocking, when a document stored inside the data source is larger than
        /// the offline sync limit; it does nothing when offline use is not allowed.
        /// </summary>
        public static void CheckForOfflineSyncMaxFileSize(Connection connection, DocumentDataMode mode, SynchronizeDocumentToOfflineMode offlineSyncMode)
        {
            if (!OfflineManager.AllowOffline(ConnectionManager.DataSource, OfflineMode.On, true))
                return;

            // This writes the chosen mode onto the connection before the effective mode is looked
            // up from that same connection.
            connection.Security.SynchronizeDocumentToOfflineMode = offlineSyncMode;
            var syncDocToOffline = OfflineManager.GetSynchronizeDocumentToOfflineMode(EngineCurrencyManager.CurrentUIEngine, connection);

            // Only documents whose data lives in the data source (embedded or protected file)
            // count, and only when the effective mode is Default; other modes skip the size check.
            if ((mode == DocumentDataMode.Embedded || mode == DocumentDataMode.AsProtectedFile) && syncDocToOffline == SynchronizeDocumentToOfflineMode.Default)
            {
                var max = EngineCurrencyManager.DataSourceEngine.DataSourceSettings.OfflineModeDocumentSyncMaximumFileSize;
                // The document size is converted to megabytes and compared with the data source's
                // configured maximum, e.g. 12 MB against a limit of 10 triggers the warning.
                if (FileManager.GetFileSizeInMB(connection.Document.Size) > max)
                    UIService.ShowWarningMessage(string.Format(MsgResources.TheStoredDocumentIsOverXMbAndWillNotBeSyncedAskAdministratorToUpgradeMax, max), false);
            }
        }

        /// <summary>
        /// Downloads a URL into the temp directory under the URL's last path segment and returns
        /// that local path. It returns null when there is no segment or when the download fails.
        /// </summary>
        public static string DownloadWebFile(string httpFilename, bool useDefaultCredentials)
        {
            // The lambda assigns to this captured variable; every early return and every failure
            // leaves it null.
            string returnValue = null;
            UIService.ShowWaitProgress("Downloading File ...", () =>
            {
                var filename = Path.GetFileName(httpFilename);
                if (String.IsNullOrEmpty(filename))
                    return;

                var downloadedFilename = FileUtils.Combine(FileManager.TempDirectory, filename);
                // Clears the read-only flag on any earlier download of the same name, which a
                // previous export may have set, so that it can be overwritten.
                FileUtils.SetFileReadOnly(downloadedFilename, false);

                try
                {
                    var client = new WebClient();
                    if (useDefaultCredentials)
                    {
                        client.Credentials = CredentialCache.DefaultCredentials;
                    }
                    client.DownloadFile(httpFilename, downloadedFilename);
                    if (File.Exists(downloadedFilename))
                        returnValue = downloadedFilename;
                    else
                        return;
                }
                catch (Exception ex)
                {
                    //never rethrow, mute the exception if we cannot access the code
                    LogManager.LogSilentError(ex);
                    // Errors are logged and shown to the user but never rethrown, so callers only
                    // see a null return.
                    UIService.ShowErrorMessage(string.Format(MsgResources.UnableToRetrieveX, filename), false);
                }
            }, null);

            return returnValue;
        }

        /// <summary>
        /// Returns the raw document bytes for the connection's data mode, or null when a web
        /// download fails.
        /// </summary>
        public static byte[] ExportDocumentToBytes(Connection connection)
        {
            switch (connection.Document.DocumentDataMode)
            {
                case DocumentDataMode.Embedded:
                    return ExportToBytesEmbeddedDataInConnection(connection);
                case DocumentDataMode.AsProtectedFile:
                    // Protected-file data is read from attachment storage, keyed by the connection
                    // ID.
                    return AttachmentManager.ExportToBytesEmbeddedAttachment(null, connection.ID.ToString(), PrivateAttachmentType.DocumentEmbeddedFile);
            }

            // External documents are either web URLs or local paths; a URL is downloaded to a temp
            // file, read, and the temp file deleted.
            if (IsValidWebUrl(connection.Document.Filename))
            {
                var fileName = DownloadWebFile(connection.Document.Filename, connection.Document.UseWebDefaultCredentials);

                if (string.IsNullOrEmpty(fileName))
                    return null;
                else
                {
                    var tmp = FileUtils.ReadAllBytes(fileName);
                    File.Delete(fileName);
                    return tmp;
                }
            }

            return FileUtils.ReadAllBytes(connection.Document.Filename);
        }

        /// <summary>
        /// Returns a local path (or a URL) from which the document can be opened. Embedded data is
        /// written to the temp directory, while a local external file is returned in place and not
        /// copied.
        /// </summary>
        public static string ExportDocumentToFile(Connection connection, bool tempDocumentReadOnly = true, bool webSupportedDirectly = false)
        {
	        var fileName = connection.Document.Filename;
            if (string.IsNullOrEmpty(fileName))
            {
	            // With no stored filename, a name is built from the connection name with illegal
	            // characters trimmed, plus the descriptor's default extension, or nothing when no
	            // descriptor matches.
	            fileName = FileUtils.TrimIllegalFileChars(connection.Name) + (Find(connection)?.DefaultExtension ?? string.Empty);
            }

	        switch (connection.Document.DocumentDataMode)
	        {
		        case DocumentDataMode.Embedded:
			        return ExportToFileEmbeddedDataInConnection(connection, tempDocumentReadOnly, fileName);
		        case DocumentDataMode.AsProtectedFile:
			        // Passes any offline copy of the embedded data to the attachment export.
			        return AttachmentManager.ExportToFileEmbeddedAttachment(null, connection.ID.ToString(), PrivateAttachmentType.DocumentEmbeddedFile, tempDocumentReadOnly, fileName, connection.OfflineEmbeddedDataInfo?.Data);
	        }

	        // When the caller can open URLs directly, the URL is returned unchanged instead of
	        // being downloaded.
	        if (!webSupportedDirectly && IsValidWebUrl(fileName))
            {
                var file = DownloadWebFile(fileName, connection.Document.UseWebDefaultCredentials);
                if (string.IsNullOrEmpty(file))
                {
	                return null;
                }

                // Downloaded files are always marked read-only, whatever tempDocumentReadOnly
                // says.
                FileUtils.SetFileReadOnly(file, true);
                return file;
            }

            return fileName;
        }

        public static string ExportDocumentToString(Connection connection)
        {
            // Goes through the byte export, so it follows the same data-mode and download rules.
            return StringUtils.FromBytes(ExportDocumentToBytes(connection));
        }

        /// <summary>
        /// Same branching as the byte export, but text is decoded; embedded data is decoded as
        /// UTF-8.
        /// </summary>
        public static string ExportDocumentToText(Connection connection)
        {
            switch (connection.Document.DocumentDataMode)
            {
                case DocumentDataMode.Embedded:
                    return ExportToTextEmbeddedDataInConnection(connection);
                case DocumentDataMode.AsProtectedFile:
                    return AttachmentManager.ExportToTextEmbeddedAttachment(null, connection.ID.ToString(), PrivateAttachmentType.DocumentEmbeddedFile, connection.OfflineEmbeddedDataInfo?.Data);
            }

            // This check is ValidationHelper's, not the private IsValidWebUrl used by the other
            // export methods.
            if (ValidationHelper.IsValidWebUrl(connection.Document.Filename))
            {
                var fileName = DownloadWebFile(connection.Document.Filename, connection.Document.UseWebDefaultCredentials);

                if (string.IsNullOrEmpty(fileName))
                    return null;
                else
                {
                    string tmp = FileUtils.ReadAllText(fileName);
                    File.Delete(fileName);
                    return tmp;
                }
            }

            return FileUtils.ReadAllText(connection.Document.Filename);
        }

        /// <summary>
        /// Returns the connection's in-memory document data itself, or null only when the
        /// connection is null.
        /// </summary>
        public static byte[] ExportToBytesEmbeddedDataInConnection(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            return connection.Document.Data;
        }

        /// <summary>
        /// Matches on extension: leading dots are trimmed and the result is compared, ignoring
        /// case, with each descriptor's Filter entries, e.g. "report.DOCX" is compared as "DOCX".
        /// Returns null for an empty name or a name with no extension.
        /// </summary>
        public static DocumentTypeDescriptor Find(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;

            var fileNameAsFilter = FileUtils.GetExtension(fileName);

            if (string.IsNullOrEmpty(fileNameAsFilter))
                return null;

            fileNameAsFilter = fileNameAsFilter.TrimStart('.');

            return descriptors.FirstOrDefault(connectionTypeDescriptor => connectionTypeDescriptor.Filter.Any(filter => filter.ToUpper() == fileNameAsFilter.ToUpper()));
        }

        /// <summary>
        /// Find the descriptor that corresponds to the connection. Can be null
        /// </summary>
        /// <param name="connection">Connection to be search in the registered descriptors</param>
        /// <returns>Returns null if connection is null or the descriptor is not found</returns>
        public static DocumentTypeDescriptor Find(Connection connection)
        {
            if (connection == null)
                return null;

            // Only document connections have a descriptor; other connection types give null.
            if (connection.ConnectionType != ConnectionType.Document)
                return null;

            foreach (var o in descriptors)
            {
                // Document type must match exactly; subtypes are compared ignoring case, with null
                // treated as empty, so a null subtype matches a descriptor with an empty or null
                // SubType.
                if (o.ConnectionType == connection.Document.DocumentType && StringUtils.NullToEmpty((o as BaseConnectionTypeDescriptor).SubType).ToUpper() == StringUtils.NullToEmpty(connection.Document.ConnectionSubType).ToUpper())
                    return o;
            }
            return null;
        }

        /// <summary>
        /// Same matching rule as Find(Connection), from a type and subtype given directly.
        /// </summary>
        public static DocumentTypeDescriptor Find(DocumentConnectionType connectionType, string connectionSubType)
        {
            foreach (var o in descriptors)
            {
                if (o.ConnectionType == connectionType && StringUtils.NullToEmpty((o as BaseConnectionTypeDescriptor).SubType).ToUpper() == StringUtils.NullToEmpty(connectionSubType).ToUpper())
                    return o;
            }
            return null;
        }

        /// <summary>
        /// Maps only these suffixes; EndsWith here is case-sensitive, so "A.PDF" gives DEFAULT, as
        /// do empty names and unlisted extensions.
        /// </summary>
        public static DocumentConnectionType GetDocumentTypeFromExtension(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return DocumentConnectionType.DEFAULT;

            if (fileName.EndsWith(".xlsx") || fileName.EndsWith(".xls"))
            {
                return DocumentConnectionType.Excel;
            }

            if (fileName.EndsWith(".docx"))
            {
                
                return DocumentConnectionType.Word;
            }

            if (fileName.EndsWith(".vsdx"))
            {
                return DocumentConnectionType.Visio;
            }

            if (fileName.EndsWith(".pptx"))
            {
                return DocumentConnectionType.PowerPoint;
            }

            if (fileName.EndsWith(".pdf"))
            {
                return DocumentConnectionType.PDF;
            }

            return DocumentConnectionType.DEFAULT;


        }

        public static string[] GetFilter(DocumentConnectionType documentConnectionType, string connectionSubType)
        {
            var t = Find(documentConnectionType, connectionSubType);
            // Without a matching descriptor this falls back to the all-files filter, unlike
            // GetFilter(Connection), which returns null.
            return t == null ? FilterConsts.ALL_FILES_FILTER : t.Filter;
        }

        public static string[] GetFilter(Connection connection)
        {
            var t = DocumentTypeManager.Find(connection);
            return t?.Filter;
        }

        /// <summary>
        /// Concatenates the enum name and subtype, e.g. Word with "X" gives "WordX"; a null or
        /// empty subtype gives just "Word".
        /// </summary>
        public static string GetTypeID(DocumentConnectionType connectionType, string connectionSubType)
        {
            return string.IsNullOrEmpty(connectionSubType) ? connectionType.ToString() : connectionType.ToString() + connectionSubType;
        }

        /// <summary>
        /// True only for the protected-file mode; embedded data kept in the connection itself gives
        /// false.
        /// </summary>
        public static bool IsEmbeddedDataInAttachment(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            return connection.Document.DocumentDataMode == DocumentDataMode.AsProtectedFile;
        }

        public static bool IsSupported(DocumentConnection connection)
        {
            var t = Find(connection.DocumentType, connection.ConnectionSubType);
            // A type is supported only if a descriptor is registered and SupportService also
            // accepts it.
            return t != null && SupportService.IsSupported(t);
        }

        public static bool IsSupported(DocumentConnectionType type, string subType)
        {
            var t = Find(type, subType);
            return t != null && SupportService.IsSupported(t);
        }

        /// <summary>
        /// Opens no web URL directly: web documents are always downloaded first.
        /// </summary>
        public static string PrepareDocument(Connection connection, bool tempDocumentReadOnly = true)
        {
            return ExportDocumentToFile(connection, tempDocumentReadOnly);
        }

        /// <summary>
        /// Makes the file read-only when another user has the connection checked out or the open
        /// mode is ReadOnly, and writable otherwise. Only the ReadOnly attribute bit is changed.
        /// </summary>
        public static void SetReadOnlyStateOnOpen(Connection connection, string filename, OpenConnectionMode openConnectionMode)
        {
            try
            {
                var attribute = File.GetAttributes(filename);
                if (ConnectionStateManager.IsCheckedOutByOtherUser(connection) || openConnectionMode == OpenConnectionMode.ReadOnly)
                {
                    attribute |= FileAttributes.ReadOnly;
                    File.SetAttributes(filename, attribute);
                }
                else
                {
                    attribute &= ~FileAttributes.ReadOnly;
                    File.SetAttributes(filename, attribute);
                }
            }
            catch (Exception ex)
            {
                // Failures such as a missing file are logged at debug level and swallowed, so
                // opening continues.
                LogManager.LogDebug(ex);
            }
        }

        /// <summary>
        /// False when no descriptor matches, otherwise the descriptor's own flag.
        /// </summary>
        public static bool SupportEmbedded(Connection connection)
        {
            var descriptor = Find(connection);
            if (descriptor == null)
                return false;

            return descriptor.SupportEmbedded;
        }

        /// <summary>
        /// False when no descriptor matches, otherwise the descriptor's own flag.
        /// </summary>
        public static bool SupportExternal(Connection connection)
        {
            var descriptor = Find(connection);
            if (descriptor == null)
                return false;

            return descriptor.SupportExternal;
        }

        private static string ExportToFileEmbeddedDataInConnection(Connection connection, bool readOnly, string fileName)
        {
            if (connection == null)
            {
                return null;
            }

            // Only the name part of the stored filename is kept, so the copy always lands in the
            // temp directory.
            string file = Path.GetFileName(fileName);
            file = FileUtils.Combine(FileManager.TempDirectory, file);
            var bytes = connection.Document.Data;

            // An earlier copy may be read-only from a previous export, so the flag is cleared
            // before deleting it.
            if (File.Exists(file))
            {
                FileUtils.SetFileReadOnly(file, false);
                File.Delete(file);
            }

            File.WriteAllBytes(file, bytes);

            if (readOnly)
                FileUtils.SetFileReadOnly(file, true);

            return file;
        }

        /// <summary>
        /// Decodes the connection's stored data as UTF-8; a null connection gives null.
        /// </summary>
        private static string ExportToTextEmbeddedDataInConnection(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            return Encoding.UTF8.GetString((connection.Document.Data));
        }

        private static bool IsValidWebUrl(string url)
        {
            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                return false;

            if (url.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase) ||
                 url.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
                return true;

            return false;
        }

        /// <summary>
        /// Registration order matters: lookups stop at the first match, so an earlier descriptor
        /// wins over a later one with the same key.
        /// </summary>
        private static void Load()
        {
            descriptors.Add(new DefaultDocumentTypeDescriptor());
            descriptors.Add(new WordDocumentTypeDescriptor());
            descriptors.Add(new ExcelDocumentTypeDescriptor());
            descriptors.Add(new PowerPointDocumentTypeDescriptor());
            descriptors.Add(new CertificateDocumentTypeDescriptor());
            descriptors.Add(new OneNoteDocumentTypeDescriptor());
            descriptors.Add(new PDFDocumentTypeDescriptor());
            descriptors.Add(new VisioDocumentTypeDescriptor());
            descriptors.Add(new TextPlainDocumentTypeDescriptor());
            descriptors.Add(new TextRtfDocumentTypeDescriptor());
            descriptors.Add(new ImageDocumentTypeDescriptor());
            descriptors.Add(new PhonebookDocumentTypeDescriptor());
            descriptors.Add(new SpreadsheetDocumentTypeDescriptor());
            descriptors.Add(new RichTextEditorDocumentTypeDescriptor());
            descriptors.Add(new VideoDocumentTypeDescriptor());
            descriptors.Add(new EmailDocumentTypeDescriptor());
            descriptors.Add(new HtmlDocumentTypeDescriptor());
            descriptors.Add(new HtmlEditorDocumentTypeDescriptor());
            descriptors.Add(new RDDDocumentTypeDescriptor());
            descriptors.Add(new TextEditorDocumentTypeDescriptor());
        }
    }
}

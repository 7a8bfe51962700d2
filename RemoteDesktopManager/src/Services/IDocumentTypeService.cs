/*
 * Extends IBaseConnectionTypeService for DocumentConnectionType. It adds descriptor lookup by file
 * name or Connection, file filters, export of a document's content, and preparing a document with
 * read-only handling when it opens.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered DocumentTypeService.
    /// </summary>
    public interface IDocumentTypeService : IBaseConnectionTypeService<DocumentConnectionType, DocumentTypeDescriptor>
    {
        /// <summary>
        /// The three export forms take the same Connection input: one returns a byte array and two
        /// return strings.
        /// </summary>
        byte[] ExportDocumentToBytes(Connection connection);
        string ExportDocumentToText(Connection connection);
        string ExportDocumentToString(Connection connection);
        DocumentTypeDescriptor Find(string fileName);
        DocumentTypeDescriptor Find(Connection connection);
        string[] GetFilter(DocumentConnectionType documentConnectionType, string connectionSubType);
        string[] GetFilter(Connection connection);
        string GetTypeID(DocumentConnectionType connectionType, string connectionSubType);
        bool IsEmbeddedDataInAttachment(Connection connection);
        /// <summary>
        /// tempDocumentReadOnly defaults to true, so a caller must pass false to prepare the
        /// document without that flag.
        /// </summary>
        string PrepareDocument(Connection connection, bool tempDocumentReadOnly = true);
        void SetReadOnlyStateOnOpen(Connection connection, string filename, OpenConnectionMode openConnectionMode);
    }
}


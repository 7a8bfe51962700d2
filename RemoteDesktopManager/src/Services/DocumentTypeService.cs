/*
 * Forwards document-type lookups, file filters, exports and document preparation to
 * DocumentTypeManager and adds no state of its own. Descriptors is published twice: as the typed
 * array for direct callers and, through an explicit interface member, as the base-service array.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class DocumentTypeService : IDocumentTypeService
    {
        public DocumentTypeDescriptor[] Descriptors => DocumentTypeManager.Descriptors;

        public string ServiceName => nameof(DocumentTypeService);

        /// <summary>
        /// Relies on C# array covariance to return the DocumentTypeDescriptor array as
        /// IConnectionTypeDescriptor[]; storing an element of another descriptor type through that
        /// view would throw ArrayTypeMismatchException.
        /// </summary>
        IConnectionTypeDescriptor[] IBaseConnectionTypeService.Descriptors => Descriptors;

        public byte[] ExportDocumentToBytes(Connection connection)
        {
            return DocumentTypeManager.ExportDocumentToBytes(connection);
        }

        public string ExportDocumentToText(Connection connection)
        {
            return DocumentTypeManager.ExportDocumentToText(connection);
        }

        public string ExportDocumentToString(Connection connection)
        {
            return DocumentTypeManager.ExportDocumentToString(connection);
        }

        /// <summary>
        /// The static type of the argument chooses among the Find overloads; a bare null literal
        /// matches both the string and the Connection versions and will not compile without a cast.
        /// </summary>
        public DocumentTypeDescriptor Find(string fileName)
        {
            return DocumentTypeManager.Find(fileName);
        }

        public DocumentTypeDescriptor Find(Connection connection)
        {
            return DocumentTypeManager.Find(connection);
        }

        public DocumentTypeDescriptor Find(DocumentConnectionType connectionType, string connectionSubType)
        {
            return DocumentTypeManager.Find(connectionType, connectionSubType);
        }

        public string[] GetFilter(DocumentConnectionType documentConnectionType, string connectionSubType)
        {
            return DocumentTypeManager.GetFilter(documentConnectionType, connectionSubType);
        }

        public string[] GetFilter(Connection connection)
        {
            return DocumentTypeManager.GetFilter(connection);
        }

        public string GetTypeID(DocumentConnectionType connectionType, string connectionSubType)
        {
            return DocumentTypeManager.GetTypeID(connectionType, connectionSubType);
        }

        public bool IsEmbeddedDataInAttachment(Connection connection)
        {
            return DocumentTypeManager.IsEmbeddedDataInAttachment(connection);
        }

        /// <summary>
        /// The default of true is compiled into each caller, so calls that omit the argument always
        /// pass true for tempDocumentReadOnly.
        /// </summary>
        public string PrepareDocument(Connection connection, bool tempDocumentReadOnly = true)
        {
            return DocumentTypeManager.PrepareDocument(connection, tempDocumentReadOnly);
        }

        public void SetReadOnlyStateOnOpen(Connection connection, string filename, OpenConnectionMode openConnectionMode)
        {
            DocumentTypeManager.SetReadOnlyStateOnOpen(connection, filename, openConnectionMode);
        }
    }
}

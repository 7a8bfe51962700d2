/*
 * Lists the attachments of entries in the selected data source and reads the private files kept
 * for entries, giving them as bytes, UTF-8 text or temporary files. Each lookup first checks that
 * the data source supports attachments, and the Can checks also ask the security roles. The text
 * and file exports build on the byte export, which finds the private attachment through
 * GetEmbeddedAttachment unless offline data is passed in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>Attachments of entries in the selected data source, and the files document entries keep there.</summary>
    public static class AttachmentManager
    {
        public static bool CanView(Connection connection)
        {
            // Viewing needs the View right on the entry; a null entry or a data source without
            // attachment support gives false.
            return connection != null && IsSupported(ConnectionManager.DataSource) && SecurityRoleManager.HasAccess(connection, SecurityRoleRight.View);
        }

        public static bool CanAddEditDelete(Connection connection)
        {
            // Changes also need a data source that is not read-only and the Edit right.
            return connection != null && IsSupported(ConnectionManager.DataSource) && !ConnectionManager.DataSource.IsReadOnly
                && SecurityRoleManager.HasAccess(connection, SecurityRoleRight.Edit);
        }

        /// <summary>The entry's attachments that are not private (documents the user attached).</summary>
        public static List<AttachmentItem> GetAttachments(Connection connection)
        {
            var dataSource = ConnectionManager.DataSource;
            if (connection == null || !IsSupported(dataSource))
                return new List<AttachmentItem>();

            // Null items are skipped, and private ones are left out because they hold files kept
            // for the entry.
            return dataSource.Attachment.GetAttachments((Guid)connection.ID).Where(a => a != null && !a.IsPrivate).ToList();
        }

        /// <summary>The private attachment of that kind kept for the entry (a document entry's file, …); null when there is none.</summary>
        public static AttachmentItem GetEmbeddedAttachment(ConnectionEngine engine, string connectionId, string subType, bool useCache = true)
        {
            var dataSource = engine?.DataSource ?? ConnectionManager.DataSource;
            // A connectionId that is not a GUID gives null instead of an error.
            if (!IsSupported(dataSource) || !Guid.TryParse(connectionId, out Guid id))
                return null;

            // A null subType and an empty one match each other, since both are compared as empty;
            // when several attachments match, the first one is taken.
            return dataSource.Attachment.GetAttachments(id)
                .FirstOrDefault(a => a != null && a.IsPrivate && string.Equals(a.PrivateSubType ?? string.Empty, subType ?? string.Empty, StringComparison.Ordinal));
        }

        public static byte[] ExportToBytesEmbeddedAttachment(ConnectionEngine engine, string connectionId, string subType, byte[] offlineData = null)
        {
            // Offline data is returned as it is, so no data source is asked.
            if (offlineData != null)
                return offlineData;

            var dataSource = engine?.DataSource ?? ConnectionManager.DataSource;
            var attachment = GetEmbeddedAttachment(engine, connectionId, subType);
            // The document is read from the same data source that the lookup used.
            return attachment == null ? null : dataSource.Attachment.GetDocument(attachment, true);
        }

        public static string ExportToTextEmbeddedAttachment(ConnectionEngine engine, string connectionId, string subType, byte[] offlineData = null)
        {
            var data = ExportToBytesEmbeddedAttachment(engine, connectionId, subType, offlineData);
            return data == null ? null : Encoding.UTF8.GetString(data);
        }

        /// <summary>Writes the kept file to a temporary file of that name and gives its path; null when there is no file.</summary>
        public static string ExportToFileEmbeddedAttachment(ConnectionEngine engine, string connectionId, string subType, bool readOnly, string fileName, byte[] offlineData = null)
        {
            var data = ExportToBytesEmbeddedAttachment(engine, connectionId, subType, offlineData);
            if (data == null)
                return null;

            // Each export gets its own new folder named by a GUID, so two exports with the same
            // file name do not overwrite each other.
            var folder = Path.Combine(FileManager.TempDirectory, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Path.GetFileName drops any folder part of fileName; without a name, the file is
            // named after connectionId.
            var path = Path.Combine(folder, string.IsNullOrEmpty(fileName) ? connectionId : Path.GetFileName(fileName));
            File.WriteAllBytes(path, data);

            if (readOnly)
                File.SetAttributes(path, File.GetAttributes(path) | FileAttributes.ReadOnly);

            return path;
        }

        private static bool IsSupported(BaseConnectionDataSource dataSource)
        {
            // A data source without an attachment service counts as unsupported.
            return dataSource?.Attachment != null && dataSource.Attachment.IsSupported;
        }
    }
}

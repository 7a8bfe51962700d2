/*
 * Every logging call funnels into the same path: CreateRecord builds a ConnectionLogRecord stamped
 * with the data source's user, the Windows user, the machine and the current time, then Insert
 * hands it to the data source if it implements IConnectionLogStore, and otherwise discards it. An
 * Opened line carries a SessionID so that LogConnectionClosed can later set its end time through
 * CloseLog. GetOpenedConnectionInfo reads the lines back and keeps only those still counted as
 * open.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>What a line of the connection log records.</summary>
    public enum ConnectionLogAction
    {
        Opened,
        Closed,
        Added,
        Edited,
        PasswordChanged,
        PermissionsChanged,
        Viewed,
        Information,
        Exported,
        ExportedAll,
        DocumentUpdated,
        ResurrectionFailed,
        VPNOpened,
        VPNClosed
    }

    /// <summary>One line of the connection log of a data source.</summary>
    [Serializable]
    public class ConnectionLogRecord
    {
        /// <summary>
        /// Each record gets a fresh Guid when constructed, distinct from SessionID, which ties an
        /// Opened line to its later close.
        /// </summary>
        public Guid ID { get; set; } = Guid.NewGuid();

        public ConnectionLogAction Action { get; set; }

        public Guid ConnectionID { get; set; }

        public string ConnectionName { get; set; }

        public string Group { get; set; }

        public string ConnectionType { get; set; }

        public string RepositoryID { get; set; }

        public string Message { get; set; }

        /// <summary>The user of the data source.</summary>
        public string Username { get; set; }

        /// <summary>The user logged on this machine.</summary>
        public string LoggedUserName { get; set; }

        /// <summary>The user name the session was opened with.</summary>
        public string ConnectionUsername { get; set; }

        public string MachineName { get; set; }

        /// <summary>
        /// CreateRecord sets this on every line, not only on opened sessions.
        /// </summary>
        public DateTime? StartDateTime { get; set; }

        /// <summary>
        /// Stays null until the store's CloseLog sets it for the matching SessionID.
        /// </summary>
        public DateTime? EndDateTime { get; set; }

        /// <summary>Identifies an opened session, so that its close ends the same line.</summary>
        public Guid SessionID { get; set; }

        public string Prompt { get; set; }

        public string TicketNumber { get; set; }

        public string OpenMode { get; set; }

        public bool IsEmbedded { get; set; }

        /// <summary>
        /// IsOpened requires this flag, so an opened session that can never report a close is not
        /// listed as open forever.
        /// </summary>
        public bool SupportClose { get; set; }

        /// <summary>
        /// Derived from Action, SupportClose and EndDateTime, so it is not serialized; for example,
        /// an Opened line with SupportClose false is never open, and one with an end time is
        /// closed.
        /// </summary>
        [XmlIgnore]
        public bool IsOpened => Action == ConnectionLogAction.Opened && SupportClose && EndDateTime == null;
    }

    /// <summary>Implemented by the data sources that keep a connection log.</summary>
    public interface IConnectionLogStore
    {
        void InsertLog(ConnectionLogRecord record);

        /// <summary>Sets the end time of the opened session; false when no such session is logged.</summary>
        bool CloseLog(Guid sessionId, DateTime endDateTime);

        /// <summary>The log lines of an entry, newest first; Guid.Empty gives every line.</summary>
        ConnectionLogRecord[] GetLogs(Guid connectionId);
    }

    /// <summary>
    /// The connection log of a data source: opens, closes, views, edits, copies and exports of
    /// its entries, with who did it, from where and when. The data sources that store entries
    /// keep it with them (IConnectionLogStore); the others have none (IsSupported false).
    /// </summary>
    public class DataSourceLog
    {
        /// <summary>
        /// Used both as the possible log store and as the source of the current user name written
        /// on each line.
        /// </summary>
        private readonly BaseConnectionDataSource dataSource;

        public DataSourceLog(BaseConnectionDataSource dataSource)
        {
            this.dataSource = dataSource;
        }

        public bool IsSupported => dataSource is IConnectionLogStore;

        /// <summary>
        /// Null when the data source keeps no log, so each caller checks IsSupported before using
        /// it.
        /// </summary>
        private IConnectionLogStore Store => dataSource as IConnectionLogStore;

        public void LogConnectionAdded(Connection connection) => Write(connection, ConnectionLogAction.Added, null);

        public void LogConnectionEdited(Connection connection) => Write(connection, ConnectionLogAction.Edited, null);

        public void LogConnectionPasswordChanged(Connection connection) => Write(connection, ConnectionLogAction.PasswordChanged, null);

        public void LogConnectionPermissionsChanged(Connection connection) => Write(connection, ConnectionLogAction.PermissionsChanged, null);

        public void LogDocumentUpdated(Connection connection) => Write(connection, ConnectionLogAction.DocumentUpdated, null);

        public void LogEntryResurrectionFailed(Connection connection, string message) => Write(connection, ConnectionLogAction.ResurrectionFailed, message);

        public void LogConnectionExported(Connection connection, LogConnectionExportedFormat format)
        {
            Write(connection, ConnectionLogAction.Exported, format.ToString());
        }

        public void LogExportAll(bool includeCredentials, bool isProtected, LogConnectionExportedFormat format)
        {
            // For example, with credentials included and no protection the message reads
            // "<format>; credentials included; not protected".
            var message = string.Format("{0}; credentials {1}; {2}", format, includeCredentials ? "included" : "excluded", isProtected ? "protected" : "not protected");
            // With no entry, the line keeps the default ConnectionID of Guid.Empty and no entry
            // name or type, so it belongs to the data source as a whole.
            Write(null, ConnectionLogAction.ExportedAll, message);
        }

        public void LogConnectionViewed(Connection connection, string message, OpenSessionComment prompt, ConnectionLogMessage logMessage)
        {
            // An empty or null message falls back to the name of the logMessage value.
            var record = CreateRecord(connection, ConnectionLogAction.Viewed, string.IsNullOrEmpty(message) ? logMessage.ToString() : message);
            if (prompt != null)
            {
                record.Prompt = prompt.Comment;
                record.TicketNumber = prompt.TicketNumber;
            }

            Insert(record);
        }

        public void LogConnectionInformation(LogConnectionInformationInfo info, bool ignoreFilter)
        {
            // A null info writes nothing.
            if (info == null)
            {
                return;
            }

            Insert(CreateRecord(info.Connection, ConnectionLogAction.Information, info.Message));
        }

        public void LogConnectionOpened(LogConnectionOpenedInfo info)
        {
            if (info == null)
            {
                return;
            }

            var record = CreateRecord(info.Connection, ConnectionLogAction.Opened, info.Message);
            record.StartDateTime = DateTime.Now;
            // The caller's ConnectionLogID becomes the session key; the same Guid must later be
            // passed to LogConnectionClosed to end this line.
            record.SessionID = info.ConnectionLogID;
            record.ConnectionUsername = info.UserName;
            record.Prompt = info.Prompt;
            record.TicketNumber = info.TicketNumber;
            record.OpenMode = info.OpenConnectionMode.ToString();
            record.IsEmbedded = info.IsEmbedded;
            record.SupportClose = info.SupportClose;
            Insert(record);
        }

        /// <summary>Ends the line of the session opened under sessionId.</summary>
        public bool LogConnectionClosed(Guid sessionId)
        {
            // The && short-circuits, so Store is not touched when the data source keeps no log;
            // false then means either no log or no matching session.
            return IsSupported && Store.CloseLog(sessionId, DateTime.Now);
        }

        public void LogVPNOpened(Connection connection) => Write(connection, ConnectionLogAction.VPNOpened, null);

        public void LogVPNClosed(Connection owner, Connection connection)
        {
            // The line describes the VPN entry itself; the Message holds the name of the entry
            // that used it, or null when there is no owner.
            Write(connection, ConnectionLogAction.VPNClosed, owner == null ? null : owner.Name);
        }

        /// <summary>The sessions of the entry that were opened and are not closed yet, newest first.</summary>
        public ConnectionLogRecord[] GetOpenedConnectionInfo(Guid connectionId)
        {
            if (!IsSupported)
            {
                return new ConnectionLogRecord[0];
            }

            // The filter runs here on what the store returns, so the store's order is kept;
            // passing Guid.Empty gives the open sessions of every entry.
            return Store.GetLogs(connectionId).Where(r => r.IsOpened).ToArray();
        }

        public ConnectionLogRecord[] GetLogs(Guid connectionId)
        {
            // An empty array rather than null, so callers can enumerate without checking support.
            return IsSupported ? Store.GetLogs(connectionId) : new ConnectionLogRecord[0];
        }

        private void Write(Connection connection, ConnectionLogAction action, string message)
        {
            Insert(CreateRecord(connection, action, message));
        }

        private void Insert(ConnectionLogRecord record)
        {
            // When unsupported, the record is still built but then dropped without error.
            if (IsSupported)
            {
                Store.InsertLog(record);
            }
        }

        private ConnectionLogRecord CreateRecord(Connection connection, ConnectionLogAction action, string message)
        {
            // Username comes from the data source's security, while LoggedUserName and MachineName
            // come from the process environment.
            var record = new ConnectionLogRecord
            {
                Action = action,
                Message = message,
                Username = dataSource.Security.CurrentLoggedUserName,
                LoggedUserName = Environment.UserName,
                MachineName = Environment.MachineName,
                StartDateTime = DateTime.Now
            };

            // Without a connection the entry fields keep their defaults: Guid.Empty for the ID and
            // null for the strings.
            if (connection != null)
            {
                record.ConnectionID = (Guid)connection.ID;
                record.ConnectionName = (string)connection.Name;
                record.Group = (string)connection.Group;
                record.ConnectionType = (string)connection.ConnectionType.ToString();
                // The null-conditional leaves RepositoryID null when the entry has none.
                record.RepositoryID = (string)connection.RepositoryID?.ToString();
            }

            return record;
        }
    }
}

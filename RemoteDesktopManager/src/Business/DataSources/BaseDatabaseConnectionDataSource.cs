/*
 * Stores remote desktop entries, their attachments, a connection log and settings in a relational
 * database through ADO.NET, leaving the provider-specific parts (creating a connection, checking
 * that a table exists, naming the script dialect, giving compaction statements) to subclasses.
 * Reads go through Query or Execute and writes through InTransaction; each call opens its own
 * connection and retries once on a transient error. Schema versions come from embedded script
 * resources, and Upgrade runs the scripts above the highest version recorded in DatabaseInfo,
 * adding one row per applied version. Each entry change also moves DatabaseInfo.ChangeStamp inside
 * the same transaction, and GetConnectionCacheID joins the highest version and stamp so a caller
 * can tell that entries changed. Initialize only checks that a connection opens; the tables must
 * exist before entries or settings are read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// The database implementation shared by SQLite, MySQL/MariaDB and SQL Server: each entry is
    /// one row holding the entry serialized as XML with its ID, name, group and type beside it;
    /// attachments, the connection log, the data source's settings and the users' settings have
    /// a table each. The schema ships as embedded scripts (Schema/&lt;dialect&gt;.&lt;version&gt;.sql) and is
    /// created and upgraded through the Upgrader. Every value goes to the database as a parameter.
    /// </summary>
    [Serializable]
    public abstract class BaseDatabaseConnectionDataSource : BaseConnectionDataSource, IUpgradableDataSource, IConnectionLogStore, IDataSourceAttachmentStore
    {
        /// <summary>
        /// Resource names are this prefix, the dialect, a dot, the version number and ".sql";
        /// SchemaScripts depends on exactly that shape.
        /// </summary>
        private const string SchemaResourcePrefix = "Daldevel.RemoteDesktopManager.Business.DataSources.Schema.";

        /// <summary>The schema version the scripts shipped with this build bring the database to.</summary>
        [XmlIgnore]
        public int CurrentSchemaVersion => SchemaScripts().Select(s => s.Key).DefaultIfEmpty(0).Max();

        /// <summary>Name of the schema scripts of the database's SQL dialect.</summary>
        [XmlIgnore]
        protected abstract string SchemaDialect { get; }

        [XmlIgnore]
        public override bool IsAutoRefreshSupported => true;

        /// <summary>
        /// Returns a connection that is not yet open; OpenConnection opens it, and every database
        /// call in this class goes through that.
        /// </summary>
        protected abstract DbConnection CreateDbConnection();

        /// <summary>A short description of where the database is, for messages (no password).</summary>
        [XmlIgnore]
        public abstract string DatabaseDescription { get; }

        /// <summary>
        /// The caller owns the returned open connection and must dispose it, as each method here
        /// does with a using block.
        /// </summary>
        public DbConnection OpenConnection()
        {
            var connection = CreateDbConnection();
            connection.Open();
            return connection;
        }

        public override bool Initialize()
        {
            // Clears a cancel flag from an earlier attempt, so that a retry of Initialize starts
            // clean.
            UserCancelled = false;
            try
            {
                // The connection is opened and disposed at once: this only proves the database can
                // be reached, it reads nothing.
                using (OpenConnection())
                {
                }
            }
            catch (DbException ex)
            {
                UIService.ShowErrorMessage(string.Format("Unable to connect to the data source {0} ({1}): {2}", Name, DatabaseDescription, ex.Message));
                LogManager.LogSilentErrorWithoutErrorHandling(ex);
                // Marks the data source as neither logged in nor ready, and skips base.Initialize.
                IsLogged = false;
                IsReady = false;
                return false;
            }

            // The schema is created or upgraded next, by DataSourceManager.UpgradeDatabase.
            return base.Initialize();
        }

        public override bool PingOnline(bool showError)
        {
            try
            {
                // A trivial query that every supported dialect accepts; Execute opens a fresh
                // connection, so this also tests that connecting still works.
                Execute(command => command.CommandText = "SELECT 1", command => command.ExecuteScalar());
                return true;
            }
            catch (DbException ex)
            {
                if (showError)
                {
                    UIService.ShowErrorMessage(ex.Message);
                }

                return false;
            }
        }

        [XmlIgnore]
        public override bool SupportPingOnline => true;

        /// <summary>
        /// Null until the first Tick, so the first result is only recorded and never logged as a
        /// change.
        /// </summary>
        private bool? lastPingOnline;

        /// <summary>Checks now and then that the database answers; a change is written to the application log.</summary>
        public override void Tick()
        {
            // Errors stay silent here (showError false), because Tick runs repeatedly in the
            // background.
            bool online = PingOnline(false);
            // Logs only transitions: results true, true, false log "does not answer" once, on the
            // third tick; a later true logs "answers again".
            if (lastPingOnline.HasValue && lastPingOnline.Value != online)
            {
                LogManager.LogInfo(string.Format("Data source {0} ({1}) {2}", Name, DatabaseDescription, online ? "answers again" : "does not answer"));
            }

            lastPingOnline = online;
        }

        public override string GetErrorMessageInformation()
        {
            // Appends the location to the base text, for example "<base text>:
            // <DatabaseDescription>", and never the password.
            return base.GetErrorMessageInformation() + ": " + DatabaseDescription;
        }

        // ----- schema -----

        /// <summary>The version the database is at; 0 when its schema was never created.</summary>
        public int GetSchemaVersion()
        {
            // Opens its own connection, separate from the one Upgrade later opens for the scripts.
            using (var connection = OpenConnection())
            {
                // A database without DatabaseInfo is treated as empty, so Upgrade then runs every
                // script from version 1 up.
                if (!TableExists(connection, "DatabaseInfo"))
                {
                    return 0;
                }

                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT MAX(Version) FROM DatabaseInfo";
                    var value = command.ExecuteScalar();
                    // MAX over an empty table gives NULL, which arrives as DBNull and is read as
                    // version 0.
                    return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
                }
            }
        }

        /// <summary>False when the database cannot be reached: opening it tells why.</summary>
        public bool IsUpgradeRequired()
        {
            try
            {
                // Example: database at 2 with scripts up to 4 gives true; a database at 5 with
                // scripts up to 4 gives false, so a newer schema is never downgraded.
                return GetSchemaVersion() < CurrentSchemaVersion;
            }
            catch (DbException ex)
            {
                LogManager.LogSilentErrorWithoutErrorHandling(ex);
                // The error is only logged, without a message box; Initialize already showed why
                // the database is unreachable.
                return false;
            }
        }

        /// <summary>The statements that compact the database; none when the database has no such command.</summary>
        protected virtual string[] PackStatements => new string[0];

        [XmlIgnore]
        public override bool SupportPack => PackStatements.Length > 0;

        public override void Pack()
        {
            if (!SupportPack)
            {
                base.Pack();
            }

            using (var connection = OpenConnection())
            {
                foreach (var statement in PackStatements)
                {
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = statement;
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>Runs the scripts of the versions the database lacks, each in its own transaction where the database allows it.</summary>
        public bool Upgrade()
        {
            int version;
            try
            {
                // The recorded version decides which scripts run; a failed run leaves it at the
                // last committed script, so the next Upgrade resumes from there.
                version = GetSchemaVersion();
                using (var connection = OpenConnection())
                {
                    // Manifest resources come in no set order, so scripts are sorted by version
                    // here; with the database at 2 and scripts 1 to 4, only 3 and then 4 run.
                    foreach (var script in SchemaScripts().Where(s => s.Key > version).OrderBy(s => s.Key))
                    {
                        // One transaction per script, so a failing script leaves the earlier ones
                        // committed and logged.
                        using (var transaction = connection.BeginTransaction())
                        {
                            // A provider runs one statement per command here, so the script is cut
                            // into separate statements first.
                            foreach (var statement in SplitStatements(script.Value))
                            {
                                using (var command = connection.CreateCommand())
                                {
                                    command.Transaction = transaction;
                                    command.CommandText = statement;
                                    command.ExecuteNonQuery();
                                }
                            }

                            // Records the version in the same transaction as its script; the first
                            // script must therefore create DatabaseInfo itself. ChangeStamp starts
                            // at 0 in the new row, and GetConnectionCacheID reads the MAX of that
                            // column.
                            using (var command = connection.CreateCommand())
                            {
                                command.Transaction = transaction;
                                command.CommandText = "INSERT INTO DatabaseInfo (Version, ChangeStamp) VALUES (@Version, 0)";
                                AddParameter(command, "@Version", script.Key);
                                command.ExecuteNonQuery();
                            }

                            transaction.Commit();
                        }

                        // Logged only after the commit, once per applied version.
                        LogManager.LogInfo(string.Format("Data source {0}: database upgraded to version {1}", Name, script.Key));
                    }
                }

                return true;
            }
            catch (DbException ex)
            {
                // Any database error stops the run; scripts already committed stay applied.
                UIService.ShowErrorMessage(string.Format("Unable to create or upgrade the database of the data source {0}: {1}", Name, ex.Message));
                LogManager.LogSilentErrorWithoutErrorHandling(ex);
                return false;
            }
        }

        private IEnumerable<KeyValuePair<int, string>> SchemaScripts()
        {
            // Scripts are read from this class's own assembly, whichever subclass runs them.
            var assembly = typeof(BaseDatabaseConnectionDataSource).Assembly;
            // Example: dialect "SQLite" gives the prefix
            // "Daldevel.RemoteDesktopManager.Business.DataSources.Schema.SQLite.".
            var prefix = SchemaResourcePrefix + SchemaDialect + ".";
            foreach (var name in assembly.GetManifestResourceNames())
            {
                // Resources of other dialects or other file types are skipped.
                if (!name.StartsWith(prefix, StringComparison.Ordinal) || !name.EndsWith(".sql", StringComparison.Ordinal))
                {
                    continue;
                }

                // Takes the text between the prefix and the four-character ".sql":
                // "…Schema.SQLite.3.sql" yields 3; a name whose middle is not a number is skipped.
                if (!int.TryParse(name.Substring(prefix.Length, name.Length - prefix.Length - 4), out var version))
                {
                    continue;
                }

                // The iterator is lazy: each call to SchemaScripts, including every read of
                // CurrentSchemaVersion, reads all script resources again.
                using (var stream = assembly.GetManifestResourceStream(name))
                using (var reader = new StreamReader(stream))
                {
                    yield return new KeyValuePair<int, string>(version, reader.ReadToEnd());
                }
            }
        }

        /// <summary>Statements end with a semicolon at the end of a line; comment lines (--) are left out.</summary>
        private static IEnumerable<string> SplitStatements(string script)
        {
            // Normalizes Windows line ends first, then drops whole lines that start with "--"
            // after leading spaces; a "--" after code on the same line is kept.
            var lines = script.Replace("\r\n", "\n").Split('\n').Where(l => !l.TrimStart().StartsWith("--", StringComparison.Ordinal));
            var text = string.Join("\n", lines);
            // A split happens only where a semicolon is followed by optional whitespace and then a
            // line end or the end of text. Example: "CREATE TABLE A (x INT);\n-- note\nCREATE
            // TABLE B (y INT);" gives the two CREATE statements, and the empty tail is dropped. A
            // semicolon in the middle of a line does not split.
            return Regex.Split(text, @";\s*(?:\n|$)").Select(s => s.Trim()).Where(s => s.Length > 0);
        }

        /// <summary>
        /// Lets GetSchemaVersion tell an empty database from one whose schema exists; each dialect
        /// checks table existence in its own way.
        /// </summary>
        protected abstract bool TableExists(DbConnection connection, string tableName);

        // ----- entries -----

        public override Connection[] GetConnections()
        {
            // The stamp is taken before the read, so a change made meanwhile shows as a change.
            ConnectionCacheID = GetConnectionCacheID();
            // Each row's Data column is the whole entry as XML; the other columns only serve
            // ordering and lookup. Entries come back sorted by group name, then name.
            return Query("SELECT Data FROM Connections ORDER BY GroupName, Name", null,
                reader => (Connection)SerializationManager.LoadObjectFromString(reader.GetString(0), typeof(Connection))).ToArray();
        }

        /// <summary>
        /// Returns true when an existing row was updated, false when a new row was inserted, and
        /// null for a null entry without touching the database.
        /// </summary>
        public override bool? SaveConnection(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            // Serialized before the transaction, so the same XML is used if WithRetry runs the
            // work a second time.
            var xml = SerializationManager.SaveObjectToString(connection);
            bool existed = false;
            // The captured flag is set inside the work, so a retry overwrites it with the second
            // run's result.
            InTransaction((db, transaction) =>
            {
                // Update first and insert only when no row matched, which keeps a single row per
                // entry ID without a dialect-specific upsert.
                int updated = NonQuery(db, transaction,
                    "UPDATE Connections SET Name = @Name, GroupName = @GroupName, ConnectionType = @ConnectionType, Data = @Data, Updated = @Updated WHERE ID = @ID",
                    command => AddConnectionParameters(command, connection, xml));
                existed = updated > 0;
                if (!existed)
                {
                    NonQuery(db, transaction,
                        "INSERT INTO Connections (ID, Name, GroupName, ConnectionType, Data, Updated) VALUES (@ID, @Name, @GroupName, @ConnectionType, @Data, @Updated)",
                        command => AddConnectionParameters(command, connection, xml));
                }

                // The stamp moves in the same transaction as the row, so a change and its stamp
                // commit or roll back together.
                Touch(db, transaction);
            });
            // The flag is read only after InTransaction has committed.
            return existed;
        }

        public override bool DeleteConnection(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            bool removed = false;
            InTransaction((db, transaction) =>
            {
                // Attachments are deleted in the same transaction as the entry, before it, so no
                // attachment row outlives its entry.
                NonQuery(db, transaction, "DELETE FROM Attachments WHERE ConnectionID = @ID", command => AddParameter(command, "@ID", connection.ID.ToString()));
                // True only when a row with this ID existed.
                removed = NonQuery(db, transaction, "DELETE FROM Connections WHERE ID = @ID", command => AddParameter(command, "@ID", connection.ID.ToString())) > 0;
                // The stamp moves even when no row was deleted.
                Touch(db, transaction);
            });
            return removed;
        }

        /// <summary>
        /// Shared by the UPDATE and INSERT in SaveConnection so both bind the same values.
        /// </summary>
        private void AddConnectionParameters(DbCommand command, Connection connection, string xml)
        {
            AddParameter(command, "@ID", connection.ID.ToString());
            // A null name or group is stored as an empty string.
            AddParameter(command, "@Name", connection.Name ?? string.Empty);
            AddParameter(command, "@GroupName", connection.Group ?? string.Empty);
            // The type is stored as its name, not as a number.
            AddParameter(command, "@ConnectionType", connection.ConnectionType.ToString());
            AddParameter(command, "@Data", xml);
            // Times are stored in UTC, independent of the machine's time zone.
            AddParameter(command, "@Updated", DateTime.UtcNow);
        }

        /// <summary>Every change of the entries moves the change stamp on, which is what the cache compares.</summary>
        private void Touch(DbConnection db, DbTransaction transaction)
        {
            // Updates every DatabaseInfo row; GetConnectionCacheID reads the MAX of ChangeStamp,
            // which rises by one with each entry change.
            NonQuery(db, transaction, "UPDATE DatabaseInfo SET ChangeStamp = ChangeStamp + 1", null);
        }

        public override string GetConnectionCacheID()
        {
            // Example: version 4 with stamp 17 gives "4:17". After an upgrade the version part
            // changes even when the stamp does not.
            return Execute(command => command.CommandText = "SELECT MAX(Version), MAX(ChangeStamp) FROM DatabaseInfo",
                command =>
                {
                    using (var reader = command.ExecuteReader())
                    {
                        // The aggregate always returns one row; over an empty DatabaseInfo both
                        // values are DBNull, which Convert.ToString turns into empty strings,
                        // giving ":".
                        return reader.Read() ? Convert.ToString(reader.GetValue(0)) + ":" + Convert.ToString(reader.GetValue(1)) : null;
                    }
                });
        }

        // ----- settings -----

        public override DataSourceSettings GetDataSourceSettings()
        {
            // The data source's settings live in the single row with ID 1.
            var xml = Query("SELECT Data FROM DataSourceSettings WHERE ID = @ID", command => AddParameter(command, "@ID", 1), reader => reader.GetString(0)).FirstOrDefault();
            // With no row or empty XML, the base class's settings are returned instead.
            return string.IsNullOrEmpty(xml) ? base.GetDataSourceSettings() : SerializationManager.LoadObjectFromString<DataSourceSettings>(xml);
        }

        public override void SaveDataSourceSettings(DataSourceSettings settings)
        {
            // A null settings object is written as a SQL NULL through AddParameter.
            var xml = settings == null ? null : SerializationManager.SaveObjectToString(settings);
            InTransaction((db, transaction) =>
            {
                // Update-then-insert on row 1, the same pattern as SaveConnection; 0 affected rows
                // means the row does not exist yet.
                if (NonQuery(db, transaction, "UPDATE DataSourceSettings SET Data = @Data WHERE ID = @ID", command => { AddParameter(command, "@ID", 1); AddParameter(command, "@Data", xml); }) == 0)
                {
                    NonQuery(db, transaction, "INSERT INTO DataSourceSettings (ID, Data) VALUES (@ID, @Data)", command => { AddParameter(command, "@ID", 1); AddParameter(command, "@Data", xml); });
                }
            });
            // The base class runs only after the database write has committed; if the write
            // throws, it is not reached.
            base.SaveDataSourceSettings(settings);
        }

        protected override DataSourceUserSettings LoadUserSettings()
        {
            // User settings are keyed by the logged user's name, so each user has a separate row.
            var user = Security.CurrentLoggedUserName;
            // With no row, FirstOrDefault gives null, and that null is passed on to FromXml.
            var xml = Query("SELECT Data FROM UserSettings WHERE UserName = @UserName", command => AddParameter(command, "@UserName", user), reader => reader.GetString(0)).FirstOrDefault();
            return DataSourceUserSettings.FromXml(xml);
        }

        public override void SaveUserSettings(DataSourceUserSettings settings)
        {
            // Taken once, so the UPDATE and INSERT target the same user.
            var user = Security.CurrentLoggedUserName;
            var xml = settings?.ToXml();
            InTransaction((db, transaction) =>
            {
                // 0 updated rows means this user has no row yet, so one is inserted.
                if (NonQuery(db, transaction, "UPDATE UserSettings SET Data = @Data WHERE UserName = @UserName", command => { AddParameter(command, "@UserName", user); AddParameter(command, "@Data", xml); }) == 0)
                {
                    NonQuery(db, transaction, "INSERT INTO UserSettings (UserName, Data) VALUES (@UserName, @Data)", command => { AddParameter(command, "@UserName", user); AddParameter(command, "@Data", xml); });
                }
            });
            // Called after the commit, as in SaveDataSourceSettings.
            base.SaveUserSettings(settings);
        }

        // ----- connection log -----

        public void InsertLog(ConnectionLogRecord record)
        {
            // A single insert, still wrapped in InTransaction so it gets the same connection
            // handling and retry as the other writes.
            InTransaction((db, transaction) => NonQuery(db, transaction,
                "INSERT INTO ConnectionLog (ID, Action, ConnectionID, ConnectionName, GroupName, ConnectionType, RepositoryID, Message, Username, LoggedUserName, ConnectionUsername, MachineName, StartDateTime, EndDateTime, SessionID, Prompt, TicketNumber, OpenMode, IsEmbedded, SupportClose) " +
                "VALUES (@ID, @Action, @ConnectionID, @ConnectionName, @GroupName, @ConnectionType, @RepositoryID, @Message, @Username, @LoggedUserName, @ConnectionUsername, @MachineName, @StartDateTime, @EndDateTime, @SessionID, @Prompt, @TicketNumber, @OpenMode, @IsEmbedded, @SupportClose)",
                command =>
                {
                    // IDs and the action are stored as text; GetLogs parses them back with
                    // Guid.Parse and Enum.Parse.
                    AddParameter(command, "@ID", record.ID.ToString());
                    AddParameter(command, "@Action", record.Action.ToString());
                    AddParameter(command, "@ConnectionID", record.ConnectionID.ToString());
                    AddParameter(command, "@ConnectionName", record.ConnectionName);
                    AddParameter(command, "@GroupName", record.Group);
                    AddParameter(command, "@ConnectionType", record.ConnectionType);
                    AddParameter(command, "@RepositoryID", record.RepositoryID);
                    AddParameter(command, "@Message", record.Message);
                    AddParameter(command, "@Username", record.Username);
                    AddParameter(command, "@LoggedUserName", record.LoggedUserName);
                    AddParameter(command, "@ConnectionUsername", record.ConnectionUsername);
                    AddParameter(command, "@MachineName", record.MachineName);
                    // A null start or end time becomes SQL NULL through AddParameter; CloseLog
                    // depends on a NULL end time to find open sessions.
                    AddParameter(command, "@StartDateTime", record.StartDateTime);
                    AddParameter(command, "@EndDateTime", record.EndDateTime);
                    AddParameter(command, "@SessionID", record.SessionID.ToString());
                    AddParameter(command, "@Prompt", record.Prompt);
                    AddParameter(command, "@TicketNumber", record.TicketNumber);
                    AddParameter(command, "@OpenMode", record.OpenMode);
                    AddParameter(command, "@IsEmbedded", record.IsEmbedded);
                    AddParameter(command, "@SupportClose", record.SupportClose);
                }));
        }

        /// <summary>
        /// Returns true when at least one open session row was closed.
        /// </summary>
        public bool CloseLog(Guid sessionId, DateTime endDateTime)
        {
            int updated = 0;
            // Only rows with the Opened action and no end time match, so closing a session twice
            // returns false the second time.
            InTransaction((db, transaction) => updated = NonQuery(db, transaction,
                "UPDATE ConnectionLog SET EndDateTime = @EndDateTime WHERE SessionID = @SessionID AND Action = @Action AND EndDateTime IS NULL",
                command =>
                {
                    AddParameter(command, "@EndDateTime", endDateTime);
                    AddParameter(command, "@SessionID", sessionId.ToString());
                    // The action is compared by its name, the same text InsertLog stored.
                    AddParameter(command, "@Action", ConnectionLogAction.Opened.ToString());
                }));
            return updated > 0;
        }

        /// <summary>
        /// Guid.Empty means no filter: every log row is returned.
        /// </summary>
        public ConnectionLogRecord[] GetLogs(Guid connectionId)
        {
            var sql = "SELECT ID, Action, ConnectionID, ConnectionName, GroupName, ConnectionType, RepositoryID, Message, Username, LoggedUserName, ConnectionUsername, MachineName, StartDateTime, EndDateTime, SessionID, Prompt, TicketNumber, OpenMode, IsEmbedded, SupportClose FROM ConnectionLog";
            // The filter is added only for a real entry ID.
            if (connectionId != Guid.Empty)
            {
                sql += " WHERE ConnectionID = @ConnectionID";
            }

            // Newest sessions come first.
            sql += " ORDER BY StartDateTime DESC";
            // The reader indexes below follow the column order of the SELECT above; changing one
            // means changing the other.
            return Query(sql, command => AddParameter(command, "@ConnectionID", connectionId.ToString()), reader => new ConnectionLogRecord
            {
                ID = Guid.Parse(reader.GetString(0)),
                Action = (ConnectionLogAction)Enum.Parse(typeof(ConnectionLogAction), reader.GetString(1)),
                ConnectionID = Guid.Parse(reader.GetString(2)),
                ConnectionName = StringOrNull(reader, 3),
                Group = StringOrNull(reader, 4),
                ConnectionType = StringOrNull(reader, 5),
                RepositoryID = StringOrNull(reader, 6),
                Message = StringOrNull(reader, 7),
                Username = StringOrNull(reader, 8),
                LoggedUserName = StringOrNull(reader, 9),
                ConnectionUsername = StringOrNull(reader, 10),
                MachineName = StringOrNull(reader, 11),
                StartDateTime = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12),
                EndDateTime = reader.IsDBNull(13) ? (DateTime?)null : reader.GetDateTime(13),
                SessionID = Guid.Parse(reader.GetString(14)),
                Prompt = StringOrNull(reader, 15),
                TicketNumber = StringOrNull(reader, 16),
                OpenMode = StringOrNull(reader, 17),
                IsEmbedded = Convert.ToBoolean(reader.GetValue(18)),
                SupportClose = Convert.ToBoolean(reader.GetValue(19))
            }).ToArray();
        }

        /// <summary>
        /// Turns a SQL NULL into a null string, so optional columns can be read without a cast
        /// failing.
        /// </summary>
        private static string StringOrNull(DbDataReader reader, int index)
        {
            return reader.IsDBNull(index) ? null : reader.GetString(index);
        }

        // ----- attachments -----

        public void SaveAttachment(AttachmentItem item, byte[] data)
        {
            // Converts the item into the stored key plus its data bytes.
            var stored = StoredAttachment.From(item, data);
            InTransaction((db, transaction) =>
            {
                // Deleting the old row in the same transaction makes saving an existing attachment
                // a replace: one row per entry, private flag, subtype and filename.
                DeleteAttachment(db, transaction, stored);
                NonQuery(db, transaction,
                    "INSERT INTO Attachments (ID, ConnectionID, IsPrivate, PrivateSubType, Filename, Data) VALUES (@ID, @ConnectionID, @IsPrivate, @PrivateSubType, @Filename, @Data)",
                    command =>
                    {
                        // Each save gets a fresh row ID; the key columns identify the attachment,
                        // not the ID.
                        AddParameter(command, "@ID", Guid.NewGuid().ToString());
                        AddAttachmentKey(command, stored);
                        AddParameter(command, "@Data", stored.Data);
                    });
            });
        }

        /// <summary>
        /// Deletes by key only, so no data bytes are needed.
        /// </summary>
        public void DeleteAttachment(AttachmentItem item)
        {
            var stored = StoredAttachment.From(item, null);
            InTransaction((db, transaction) => DeleteAttachment(db, transaction, stored));
        }

        /// <summary>
        /// Removes every row that matches the four key columns.
        /// </summary>
        private void DeleteAttachment(DbConnection db, DbTransaction transaction, StoredAttachment key)
        {
            NonQuery(db, transaction,
                "DELETE FROM Attachments WHERE ConnectionID = @ConnectionID AND IsPrivate = @IsPrivate AND PrivateSubType = @PrivateSubType AND Filename = @Filename",
                command => AddAttachmentKey(command, key));
        }

        /// <summary>
        /// Returns null when no attachment matches, since FirstOrDefault on an empty list gives
        /// null.
        /// </summary>
        public byte[] GetAttachmentData(AttachmentItem item)
        {
            var key = StoredAttachment.From(item, null);
            // The key parameters come from AddAttachmentKey, so they match the values written by
            // SaveAttachment.
            return Query("SELECT Data FROM Attachments WHERE ConnectionID = @ConnectionID AND IsPrivate = @IsPrivate AND PrivateSubType = @PrivateSubType AND Filename = @Filename",
                command => AddAttachmentKey(command, key), reader => (byte[])reader.GetValue(0)).FirstOrDefault();
        }

        /// <summary>
        /// Each item is returned with its data, so the bytes of every attachment of the entry are
        /// loaded.
        /// </summary>
        public AttachmentItem[] GetAttachments(Guid connectionId)
        {
            // The entry ID comes from the argument and is not read back from the row.
            return Query("SELECT IsPrivate, PrivateSubType, Filename, Data FROM Attachments WHERE ConnectionID = @ConnectionID",
                command => AddParameter(command, "@ConnectionID", connectionId.ToString()),
                reader => new StoredAttachment
                {
                    ConnectionID = connectionId,
                    IsPrivate = Convert.ToBoolean(reader.GetValue(0)),
                    PrivateSubType = reader.GetString(1),
                    Filename = reader.GetString(2),
                    Data = (byte[])reader.GetValue(3)
                }.ToItem()).ToArray();
        }

        /// <summary>
        /// Builds the four-column key used by insert, delete and lookup alike.
        /// </summary>
        private void AddAttachmentKey(DbCommand command, StoredAttachment key)
        {
            AddParameter(command, "@ConnectionID", key.ConnectionID.ToString());
            AddParameter(command, "@IsPrivate", key.IsPrivate);
            // Null subtype and filename become empty strings, both when stored and when compared,
            // because a SQL comparison with NULL never matches.
            AddParameter(command, "@PrivateSubType", key.PrivateSubType ?? string.Empty);
            AddParameter(command, "@Filename", key.Filename ?? string.Empty);
        }

        // ----- plumbing -----

        protected static void AddParameter(DbCommand command, string name, object value)
        {
            // The parameter comes from the command, so it is the provider's own parameter type.
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // ADO.NET expects DBNull.Value for a SQL NULL; a plain null would leave the parameter
            // without a value.
            parameter.Value = value ?? DBNull.Value;
            // Byte arrays are marked Binary so the provider sends them as a binary value.
            if (value is byte[])
            {
                parameter.DbType = DbType.Binary;
            }

            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Returns the number of affected rows; the update-then-insert callers decide on it.
        /// </summary>
        private static int NonQuery(DbConnection db, DbTransaction transaction, string sql, Action<DbCommand> parameters)
        {
            using (var command = db.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = sql;
                // A null setup means a statement without parameters, as in Touch.
                parameters?.Invoke(command);
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads every row into a list before returning, because the reader and its connection are
        /// closed when Execute ends.
        /// </summary>
        private List<T> Query<T>(string sql, Action<DbCommand> parameters, Func<DbDataReader, T> read)
        {
            return Execute(command =>
            {
                command.CommandText = sql;
                parameters?.Invoke(command);
            }, command =>
            {
                var result = new List<T>();
                // The read delegate turns one row into one item and must not keep the reader.
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(read(reader));
                    }
                }

                return result;
            });
        }

        /// <summary>
        /// Each call opens a fresh connection and disposes both command and connection after run,
        /// even when run throws.
        /// </summary>
        private T Execute<T>(Action<DbCommand> prepare, Func<DbCommand, T> run)
        {
            return WithRetry(() =>
            {
                // A retry gets a new connection rather than reusing the dropped one.
                using (var connection = OpenConnection())
                using (var command = connection.CreateCommand())
                {
                    prepare(command);
                    return run(command);
                }
            });
        }

        /// <summary>
        /// The work's statements commit together or not at all.
        /// </summary>
        private void InTransaction(Action<DbConnection, DbTransaction> work)
        {
            WithRetry(() =>
            {
                using (var connection = OpenConnection())
                using (var transaction = connection.BeginTransaction())
                {
                    // Every command inside the work must use this transaction; NonQuery sets it
                    // for each command.
                    work(connection, transaction);
                    // Commit is reached only when the work did not throw; a transaction disposed
                    // without a commit is rolled back.
                    transaction.Commit();
                }

                // The value only satisfies WithRetry's generic signature and is not used.
                return true;
            });
        }

        /// <summary>
        /// A database that drops a connection gets one more try, unless resilient handling is
        /// turned off for the moment (ResilientDatabaseConnectionHandlingDisabler).
        /// </summary>
        private static T WithRetry<T>(Func<T> work)
        {
            try
            {
                // The first try; a non-transient error, or any error while resilient handling is
                // off, is thrown at once.
                return work();
            }
            catch (DbException ex) when (ex.IsTransient && !ResilientDatabaseConnectionHandlingDisabler.IsDisabled)
            {
                // The second and last try: the whole work runs again from the start, and its error
                // is thrown to the caller.
                return work();
            }
        }
    }
}

/*
 * Keeps a data source's entries, attachments, connection log, data source settings and user
 * settings together in one XmlDataSourceDocument serialized to a single file. Every change goes
 * through Update: under syncRoot it reads the whole file, applies the change and writes the whole
 * file back, so callers in this process never overwrite each other's edits. Read turns a missing
 * or empty file into an empty document. When the file starts with ProtectedPrefix, Read decrypts
 * it through Unprotect, which may prompt for the master key. Write encrypts with the master key
 * when there is one and replaces the file through a temporary copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Entries, their attachments, the connection log and the data source's settings kept in
    /// one XML file (FileName). With a master key the file holds the document encrypted with it.
    /// </summary>
    [Serializable]
    public class XmlConnectionDataSource : BaseXmlConnectionDataSource, IConnectionLogStore, IDataSourceAttachmentStore
    {
        /// <summary>Marks a file whose content is encrypted with the master key.</summary>
        private const string ProtectedPrefix = "RDMXMLPROTECTED:";

        /// <summary>
        /// Guards every read-modify-write of the file; Read takes it again inside Update, which
        /// works because a C# lock can be re-entered by the thread that holds it.
        /// </summary>
        private readonly object syncRoot = new object();

        public string FileName { get; set; }

        [XmlIgnore]
        public override DataSourceType DataSourceType => DataSourceType.Xml;

        [XmlIgnore]
        public override string TypeName => "XML";

        /// <summary>The file used: the one set, or Connections.xml in the application folder.</summary>
        [XmlIgnore]
        public string ResolvedFileName => string.IsNullOrWhiteSpace(FileName)
            ? Path.Combine(FileManager.ApplicationHomeDirectory, "Connections.xml")
            : Environment.ExpandEnvironmentVariables(FileName);

        public override bool Initialize()
        {
            UserCancelled = false;
            // The file is read first so that a protected file asks for its master key now; a
            // cancelled prompt sets UserCancelled and returns false without reaching the base
            // initialization.
            try
            {
                Read();
            }
            catch (OperationCanceledException)
            {
                UserCancelled = true;
                return false;
            }

            return base.Initialize();
        }

        public override Connection[] GetConnections()
        {
            // The stamp is taken before the read, so a change made meanwhile shows as a change.
            ConnectionCacheID = GetConnectionCacheID();
            // Reading a missing or empty file gives null Connections, which is returned as an
            // empty array.
            return Read().Connections ?? new Connection[0];
        }

        public override bool? SaveConnection(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            // Returns true when an entry with the same ID was replaced in place and false when the
            // entry was appended; a null connection returns null and leaves the file untouched.
            bool existed = false;
            Update(document =>
            {
                var list = new List<Connection>(document.Connections ?? new Connection[0]);
                int index = list.FindIndex(c => c.ID == connection.ID);
                existed = index >= 0;
                if (existed)
                {
                    list[index] = connection;
                }
                else
                {
                    list.Add(connection);
                }

                document.Connections = list.ToArray();
            });
            return existed;
        }

        public override bool DeleteConnection(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            bool removed = false;
            Update(document =>
            {
                var list = new List<Connection>(document.Connections ?? new Connection[0]);
                removed = list.RemoveAll(c => c.ID == connection.ID) > 0;
                document.Connections = list.ToArray();
                // The deleted entry's attachments go with it. removed is false when no entry had
                // that ID, yet the file is still rewritten.
                document.Attachments = (document.Attachments ?? new StoredAttachment[0]).Where(a => a.ConnectionID != connection.ID).ToArray();
            });
            return removed;
        }

        public override void SaveConnections(Connection[] connections)
        {
            base.SaveConnections(connections);
        }

        public override string GetConnectionCacheID()
        {
            var file = ResolvedFileName;
            // The stamp is the last write time in ticks and the length, so 100 ticks and 2048
            // bytes give "100:2048". A missing file gives an empty string, so a file created later
            // shows as a change.
            return File.Exists(file) ? File.GetLastWriteTimeUtc(file).Ticks.ToString() + ":" + new FileInfo(file).Length : string.Empty;
        }

        public override DataSourceSettings GetDataSourceSettings()
        {
            var xml = Read().DataSourceSettings;
            // The settings are kept as an XML string inside the document; when none is kept, the
            // base class's settings are returned.
            return string.IsNullOrEmpty(xml) ? base.GetDataSourceSettings() : SerializationManager.LoadObjectFromString<DataSourceSettings>(xml);
        }

        public override void SaveDataSourceSettings(DataSourceSettings settings)
        {
            // The settings go into the file before the base class sees them; null clears the
            // stored string, so GetDataSourceSettings falls back to the base.
            Update(document => document.DataSourceSettings = settings == null ? null : SerializationManager.SaveObjectToString(settings));
            base.SaveDataSourceSettings(settings);
        }

        protected override DataSourceUserSettings LoadUserSettings()
        {
            return DataSourceUserSettings.FromXml(Read().UserSettings);
        }

        public override void SaveUserSettings(DataSourceUserSettings settings)
        {
            Update(document => document.UserSettings = settings?.ToXml());
            base.SaveUserSettings(settings);
        }

        /// <summary>Writes the file again with the new key (null or empty: unprotected).</summary>
        public void ChangeMasterKey(string newMasterKey)
        {
            lock (syncRoot)
            {
                // The document is read while the old key is still set, then written with the new
                // one; swapping these steps would try to read the file with the new key.
                var document = Read();
                MasterKeyPassword = string.IsNullOrEmpty(newMasterKey) ? null : newMasterKey;
                MasterKey = string.IsNullOrEmpty(newMasterKey) ? null : Daldevel.Utils.StringUtils.ToSecureString(newMasterKey);
                Write(document);
            }
        }

        [XmlIgnore]
        public override bool SupportPack => true;

        /// <summary>Writes the file again, without the attachments of entries that are gone.</summary>
        public override void Pack()
        {
            Update(document =>
            {
                // With entries A and B left and attachments for A, B and a deleted C, only C's
                // attachment is dropped.
                var ids = new HashSet<Guid>((document.Connections ?? new Connection[0]).Select(c => (Guid)c.ID));
                document.Attachments = (document.Attachments ?? new StoredAttachment[0]).Where(a => ids.Contains(a.ConnectionID)).ToArray();
            });
        }

        // ----- connection log -----

        public void InsertLog(ConnectionLogRecord record)
        {
            // Appends the record at the end of the stored log; GetLogs does the ordering.
            Update(document => document.Logs = (document.Logs ?? new ConnectionLogRecord[0]).Concat(new[] { record }).ToArray());
        }

        public bool CloseLog(Guid sessionId, DateTime endDateTime)
        {
            bool found = false;
            Update(document =>
            {
                // Closes every still-open Opened record of that session, not only the first; found
                // is true when at least one matched.
                foreach (var record in document.Logs ?? new ConnectionLogRecord[0])
                {
                    if (record.SessionID == sessionId && record.Action == ConnectionLogAction.Opened && record.EndDateTime == null)
                    {
                        record.EndDateTime = endDateTime;
                        found = true;
                    }
                }
            });
            return found;
        }

        public ConnectionLogRecord[] GetLogs(Guid connectionId)
        {
            // Guid.Empty returns the log of every entry; in both cases the newest start comes
            // first.
            return (Read().Logs ?? new ConnectionLogRecord[0])
                .Where(r => connectionId == Guid.Empty || r.ConnectionID == connectionId)
                .OrderByDescending(r => r.StartDateTime)
                .ToArray();
        }

        // ----- attachments -----

        public void SaveAttachment(AttachmentItem item, byte[] data)
        {
            var stored = StoredAttachment.From(item, data);
            Update(document =>
            {
                // Any attachment that SameAs the new one is removed before the new one is
                // appended, so saving again replaces it and moves it to the end of the list.
                var list = (document.Attachments ?? new StoredAttachment[0]).Where(a => !a.SameAs(stored)).ToList();
                list.Add(stored);
                document.Attachments = list.ToArray();
            });
        }

        public void DeleteAttachment(AttachmentItem item)
        {
            // A key built with no data; SameAs compares only the entry, the private flag, the
            // subtype and the file name.
            var key = StoredAttachment.From(item, null);
            Update(document => document.Attachments = (document.Attachments ?? new StoredAttachment[0]).Where(a => !a.SameAs(key)).ToArray());
        }

        public byte[] GetAttachmentData(AttachmentItem item)
        {
            var key = StoredAttachment.From(item, null);
            // Null when no attachment matches.
            return (Read().Attachments ?? new StoredAttachment[0]).FirstOrDefault(a => a.SameAs(key))?.Data;
        }

        public AttachmentItem[] GetAttachments(Guid connectionId)
        {
            // Each item carries the stored data's length as Size, not the data itself.
            return (Read().Attachments ?? new StoredAttachment[0]).Where(a => a.ConnectionID == connectionId).Select(a => a.ToItem()).ToArray();
        }

        // ----- the file -----

        private void Update(Action<XmlDataSourceDocument> change)
        {
            lock (syncRoot)
            {
                // Write takes no lock of its own, so it must only run inside syncRoot, as it does
                // here and in ChangeMasterKey.
                var document = Read();
                change(document);
                Write(document);
            }
        }

        private XmlDataSourceDocument Read()
        {
            lock (syncRoot)
            {
                var file = ResolvedFileName;
                // A missing or empty file yields a document whose arrays and strings are all null,
                // which is why every caller replaces a null array with an empty one.
                if (!File.Exists(file) || new FileInfo(file).Length == 0)
                {
                    return new XmlDataSourceDocument();
                }

                var content = File.ReadAllText(file);
                // Only content that begins with the exact, case-sensitive prefix is decrypted; any
                // other content is parsed as plain XML.
                if (content.StartsWith(ProtectedPrefix, StringComparison.Ordinal))
                {
                    // Unprotect throws OperationCanceledException when the user cancels the
                    // prompt; Initialize catches it, and the other callers let it propagate.
                    content = Unprotect(content.Substring(ProtectedPrefix.Length));
                }

                return (XmlDataSourceDocument)SerializationManager.LoadObjectFromString(content, typeof(XmlDataSourceDocument));
            }
        }

        private void Write(XmlDataSourceDocument document)
        {
            var file = ResolvedFileName;
            var directory = Path.GetDirectoryName(Path.GetFullPath(file));
            // Creates the folder for a file that has never been written, for example one under a
            // new path set in FileName.
            Directory.CreateDirectory(directory);

            var content = SerializationManager.SaveObjectToString(document);
            if (HasMasterKey)
            {
                // The file then holds the prefix followed by the Base64 encrypted text, which Read
                // recognizes and strips before decrypting.
                content = ProtectedPrefix + Managed.EncryptWithPasswordAsBase64String(content, MasterKeyPassword);
            }

            // Written beside the file first, so a failed write leaves the old file whole.
            var temporary = file + ".tmp";
            File.WriteAllText(temporary, content);
            // File.Move with overwrite replaces the old file with the finished one in one step.
            File.Move(temporary, file, true);
        }

        /// <summary>Decrypts with the master key, asking for it when it is not known; a cancelled prompt throws OperationCanceledException.</summary>
        private string Unprotect(string protectedContent)
        {
            // Loops until decryption succeeds or the prompt is cancelled; a prompt that returns
            // null counts as cancelled.
            while (true)
            {
                if (!HasMasterKey)
                {
                    var login = UIService.ShowXmlMasteyKeyLogin();
                    if (login == null || login.Canceled)
                    {
                        throw new OperationCanceledException(MsgResources.CouldNotUnprotectContentUsingMasterKey);
                    }

                    // The entered key becomes MasterKeyPassword, which both the decryption below
                    // and later writes use.
                    MasterKeyPassword = login.MasterKey;
                    HasPromptedForMasterKey = true;
                }

                try
                {
                    return Managed.DecryptWithPasswordAsUtf8String(protectedContent, MasterKeyPassword);
                }
                catch (Exception ex) when (ex is DaldevelCryptoException || ex is System.Security.Cryptography.CryptographicException || ex is FormatException)
                {
                    // A wrong key or damaged content shows the error and clears the kept password
                    // before the loop tries again.
                    UIService.ShowErrorMessage(MsgResources.CouldNotUnprotectContentUsingMasterKey);
                    MasterKeyPassword = null;
                }
            }
        }
    }

    /// <summary>The content of an XML data source file.</summary>
    [Serializable]
    [XmlRoot("DataSource")]
    public class XmlDataSourceDocument
    {
        /// <summary>
        /// Each array is null when its element is absent from the file, as in the document Read
        /// creates for a missing file.
        /// </summary>
        [XmlArray("Connections")]
        public Connection[] Connections { get; set; }

        [XmlArray("Attachments")]
        public StoredAttachment[] Attachments { get; set; }

        [XmlArray("Logs")]
        public ConnectionLogRecord[] Logs { get; set; }

        public string DataSourceSettings { get; set; }

        public string UserSettings { get; set; }
    }

    /// <summary>An attachment as a data source stores it: the entry it belongs to, what it is, and its bytes.</summary>
    [Serializable]
    public class StoredAttachment
    {
        public Guid ConnectionID { get; set; }

        public bool IsPrivate { get; set; }

        public string PrivateSubType { get; set; }

        public string Filename { get; set; }

        public byte[] Data { get; set; }

        public static StoredAttachment From(AttachmentItem item, byte[] data)
        {
            // A null subtype or file name becomes an empty string so that stored keys compare the
            // same way; item must not be null.
            return new StoredAttachment
            {
                ConnectionID = item.ConnectionID,
                IsPrivate = item.IsPrivate,
                PrivateSubType = item.PrivateSubType ?? string.Empty,
                Filename = item.Filename ?? string.Empty,
                Data = data
            };
        }

        /// <summary>One attachment of an entry per kind and file name.</summary>
        public bool SameAs(StoredAttachment other)
        {
            // The ordinal comparison makes file names case-sensitive, so "a.txt" and "A.txt" are
            // two attachments of the same entry.
            return other != null && ConnectionID == other.ConnectionID && IsPrivate == other.IsPrivate
                && string.Equals(PrivateSubType ?? string.Empty, other.PrivateSubType ?? string.Empty, StringComparison.Ordinal)
                && string.Equals(Filename ?? string.Empty, other.Filename ?? string.Empty, StringComparison.Ordinal);
        }

        public AttachmentItem ToItem()
        {
            // Size is 0 when no data is stored.
            return new AttachmentItem
            {
                ConnectionID = ConnectionID,
                IsPrivate = IsPrivate,
                PrivateSubType = PrivateSubType,
                Filename = Filename,
                Size = Data?.Length ?? 0
            };
        }
    }
}

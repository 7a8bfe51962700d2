/*
 * Keeps entry templates in four stores and builds new entries from them. Local templates are the
 * live template list held in the options, and shared templates sit in a static list that every
 * access here locks. Lookups and the console picker search both lists, local first, and turn the
 * chosen template into a new entry through FromTemplate. Default type templates live in one XML
 * file that is read again on each call and keyed through TemplateName. The personal entries are
 * encrypted files that PersonalKey and RekeyMyPersonnalFiles must read and write with matching
 * keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using RemoteDesktopManager.Business.Shared.Managers;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Entry templates: local ones (kept with the options), shared ones (loaded with the data
    /// source), the default template of each type (a file beside the options) and the user's
    /// "my personal" entries (credentials, private key, privileged account), each a file encrypted
    /// with the master key when an application password is set, else with the local key.
    /// </summary>
    public static class TemplateManager
    {
        /// <summary>
        /// File names only; each is combined with FileManager.CurrentOptionDirectory at the moment
        /// it is used, so the files follow the options directory that is current then.
        /// </summary>
        private const string DefaultTypeTemplatesFileName = "DefaultTypeTemplates.xml";
        private const string MyPersonalCredentialsFileName = "MyPersonalCredentials.bin";
        private const string MyPersonalPrivateKeyFileName = "MyPersonalPrivateKey.bin";
        private const string MyPrivilegedAccountFileName = "MyPrivilegedAccount.bin";

        /// <summary>
        /// Every read and write of this list in this class locks on the list itself, and callers
        /// only ever receive copies of it.
        /// </summary>
        private static readonly List<Connection> sharedTemplates = new List<Connection>();

        /// <summary>
        /// While set (a synchronizer runs that cannot place entries in folders), a folder template
        /// creates nothing.
        /// </summary>
        public static bool FailOnTemplateGroup { get; set; }

        #region Template lists

        /// <summary>
        /// The options' own list, not a copy: adding to it or removing from it changes the options
        /// at once, but the change is stored only when OptionManager.SaveOptions runs.
        /// </summary>
        public static SortableBindingList<Connection> LocalTemplates => OptionManager.Options.Templates;

        public static SortableBindingList<Connection> SharedTemplates
        {
            get
            {
                // A snapshot taken under the lock. Adding to or removing from the returned list
                // leaves the shared store unchanged, so shared templates must go through
                // AddTemplate and RemoveSharedTemplate.
                var list = new SortableBindingList<Connection>();
                lock (sharedTemplates)
                {
                    foreach (Connection template in sharedTemplates)
                    {
                        list.Add(template);
                    }
                }
                return list;
            }
        }

        public static SortableBindingList<Connection> Templates
        {
            get
            {
                var list = new SortableBindingList<Connection>();
                // Holds the same entries as AllTemplates, local ones first, in a new list that
                // callers can sort or change without touching either store.
                foreach (Connection template in AllTemplates())
                {
                    list.Add(template);
                }
                return list;
            }
        }

        private static List<Connection> AllTemplates()
        {
            // Local entries come first, so every FirstOrDefault search over this list returns the
            // local template when a local and a shared one have the same ID or name.
            var all = new List<Connection>(LocalTemplates.ToArray());
            lock (sharedTemplates)
            {
                all.AddRange(sharedTemplates);
            }
            return all;
        }

        /// <summary>
        /// A shared template goes to the shared list (replacing the one with its ID); a local one
        /// to the local templates, saved with the options when addConnection is set.
        /// </summary>
        public static void AddTemplate(Connection connection, bool addConnection = true)
        {
            if (connection == null)
            {
                return;
            }

            // The flag is set before branching, so an entry passed here is marked as a template in
            // either store.
            connection.IsTemplate = true;
            if (connection.SharedTemplate)
            {
                // The shared branch returns without saving the options, so shared templates
                // persist only through whatever stores the data source.
                lock (sharedTemplates)
                {
                    sharedTemplates.RemoveAll(t => t.ID == connection.ID);
                    sharedTemplates.Add(connection);
                }
                return;
            }

            var local = LocalTemplates;
            // Each local template with the same ID is removed before the new one is appended, so
            // an updated template moves to the end of the list and no duplicate ID remains.
            // ToArray lets the loop remove from the list it reads.
            foreach (Connection existing in local.ToArray().Where(t => t.ID == connection.ID))
            {
                local.Remove(existing);
            }
            local.Add(connection);
            if (addConnection)
            {
                // With addConnection false the list changes in memory only and is stored by the
                // next SaveOptions call.
                OptionManager.SaveOptions(false);
            }
        }

        public static void RemoveLocalTemplate(Connection connection, bool save)
        {
            if (connection == null)
            {
                return;
            }

            var local = LocalTemplates;
            // Removes every local entry with this ID; an ID that is not present changes nothing,
            // but the options are still saved when save is set.
            foreach (Connection existing in local.ToArray().Where(t => t.ID == connection.ID))
            {
                local.Remove(existing);
            }
            if (save)
            {
                OptionManager.SaveOptions(false);
            }
        }

        public static void RemoveSharedTemplate(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            lock (sharedTemplates)
            {
                sharedTemplates.RemoveAll(t => t.ID == connection.ID);
            }
        }

        public static Connection FindLocalTemplate(string id)
        {
            return LocalTemplates.ToArray().FirstOrDefault(t => SameID(t, id));
        }

        public static Connection FindTemplate(string id)
        {
            return AllTemplates().FirstOrDefault(t => SameID(t, id));
        }

        public static Connection FindTemplateByName(string name)
        {
            return AllTemplates().FirstOrDefault(t => string.Equals((string)t.Name, name, StringComparison.OrdinalIgnoreCase)
                                                      || string.Equals((string)t.TemplateName, name, StringComparison.OrdinalIgnoreCase));
        }

        private static bool SameID(Connection template, string id)
        {
            // The ID is parsed as a Guid, so any format Guid.TryParse accepts matches and letter
            // case does not matter; null, empty or unparsable IDs never match.
            return !string.IsNullOrEmpty(id) && Guid.TryParse(id, out Guid guid) && template.ID == guid;
        }

        /// <summary>
        /// The name a template is listed under: its template name, else its entry name.
        /// </summary>
        public static string GetTemplateName(Connection connection)
        {
            if (connection == null)
            {
                return string.Empty;
            }

            // When both names are null the result is an empty string, never null.
            return string.IsNullOrEmpty((string)connection.TemplateName) ? (string)connection.Name ?? string.Empty : (string)connection.TemplateName;
        }

        /// <summary>
        /// Turns the entry into a template; with resetID it gets an ID of its own, so the entry it
        /// was made from stays as it is.
        /// </summary>
        public static void SetTemplateSourceID(Connection connection, bool resetID)
        {
            connection.IsTemplate = true;
            if (string.IsNullOrEmpty((string)connection.TemplateName))
            {
                connection.TemplateName = connection.Name;
            }
            if (resetID)
            {
                connection.ID = Guid.NewGuid();
            }
        }

        #endregion

        #region Entries from templates

        /// <summary>
        /// A new entry from the template with this ID; with allowEmpty an empty ID gives a blank
        /// entry. Null when the template does not exist (or is a folder while FailOnTemplateGroup).
        /// </summary>
        public static Connection CreateFromTemplate(string id, bool allowEmpty = true)
        {
            // The empty Guid in its default text form counts as no ID; with allowEmpty false such
            // an ID gives null rather than a blank entry.
            if (string.IsNullOrEmpty(id) || id == Guid.Empty.ToString())
            {
                return allowEmpty ? ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.Default, true) : null;
            }

            Connection template = FindTemplate(id);
            // A missing template and a folder template while FailOnTemplateGroup is set both give
            // null, so callers cannot tell the two cases apart.
            if (template == null || (FailOnTemplateGroup && template.ConnectionType == ConnectionType.Group))
            {
                return null;
            }

            return FromTemplate(template);
        }

        private static Connection FromTemplate(Connection template)
        {
            // Works on a clone so the stored template stays unchanged.
            Connection connection = template.Clone(false, true);
            // Both flags are cleared so the copy is an ordinary entry; passed to AddTemplate
            // later, it would otherwise be stored as a template again, possibly in the shared
            // list.
            connection.IsTemplate = false;
            connection.SharedTemplate = false;
            // A template without a template name, or whose copy already has a name, keeps the
            // copied name.
            if (!string.IsNullOrEmpty((string)template.TemplateName) && string.IsNullOrEmpty((string)connection.Name))
            {
                connection.Name = template.TemplateName;
            }
            return connection;
        }

        /// <summary>
        /// Picks a template: the only candidate, else the one the user chooses by number.
        /// </summary>
        public static Connection SelectTemplate(bool keepId = false, Connection[] templates = null, bool isOpenWithParameters = false)
        {
            // When templates is given (even an empty array), only those are offered; otherwise
            // local and shared templates are offered, local first.
            Connection[] candidates = templates ?? AllTemplates().ToArray();
            Connection selected = Choose(candidates);
            if (selected == null)
            {
                return null;
            }

            // With keepId the stored template itself is returned, not a copy, so changes to it
            // change the template.
            return keepId ? selected : FromTemplate(selected);
        }

        public static Connection SelectHostConnectorTemplate(Guid[] templatesID, bool allowLocalTemplates)
        {
            // Without allowLocalTemplates only shared templates remain; a null or empty
            // templatesID adds no ID filter. Example: two local and one shared template,
            // allowLocalTemplates false, no IDs: only the shared one is left, and Choose returns
            // it without asking.
            var candidates = AllTemplates().Where(t => (allowLocalTemplates || t.SharedTemplate)
                                                       && (templatesID == null || templatesID.Length == 0 || templatesID.Contains((Guid)t.ID))).ToArray();
            Connection selected = Choose(candidates);
            return selected == null ? null : FromTemplate(selected);
        }

        private static Connection Choose(Connection[] candidates)
        {
            // No candidate gives null and one gives that template, both without a prompt.
            if (candidates.Length <= 1)
            {
                return candidates.FirstOrDefault();
            }

            for (int i = 0; i < candidates.Length; i++)
            {
                Console.WriteLine($"{i + 1}. {candidates[i].Name} ({candidates[i].ConnectionType})");
            }
            Console.Write("Template number: ");
            string answer = Console.ReadLine();
            // The number the user types is one-based. With three candidates, "2" returns
            // candidates[1]; "0", "4", an empty line or text returns null, which the callers treat
            // as no choice.
            return int.TryParse(answer, out int number) && number >= 1 && number <= candidates.Length ? candidates[number - 1] : null;
        }

        /// <summary>
        /// Copies from source the parts of an entry the flags name.
        /// </summary>
        public static void ApplySpecificSettingsToTemplate(Connection destination, Connection source, bool applyHost, bool applyUsername, bool applyDomain, bool applyPassword,
            bool applyDescription, bool applyGroup, bool applyVPN, bool applyInformation, bool applyCustomImage, bool applyName, bool applyCredentialLink)
        {
            if (destination == null || source == null)
            {
                return;
            }

            // The name is copied only when the source has one. Every other flagged value is copied
            // as it is, so an empty value in the source clears the destination's.
            if (applyName && !string.IsNullOrEmpty((string)source.Name))
            {
                destination.Name = source.Name;
            }
            if (applyHost)
            {
                // Host, user name, domain and password are read from source and written to
                // destination through ConnectionTypeManager, not through fields of the entries.
                ConnectionTypeManager.SetHost(destination, ConnectionTypeManager.GetHost(source));
            }
            if (applyUsername)
            {
                ConnectionTypeManager.SetHostUserName(destination, ConnectionTypeManager.GetHostUserName(source, false));
            }
            if (applyDomain)
            {
                ConnectionTypeManager.SetHostDomain(destination, ConnectionTypeManager.GetHostDomain(source, false));
            }
            if (applyPassword)
            {
                ConnectionTypeManager.SetHostPassword(destination, ConnectionTypeManager.GetHostPassword(source));
            }
            if (applyCredentialLink)
            {
                // Only the linked credential's ID is copied, not the linked entry itself.
                destination.CredentialConnectionID = source.CredentialConnectionID;
            }
            if (applyDescription)
            {
                destination.Description = source.Description;
            }
            if (applyGroup)
            {
                destination.Group = source.Group;
            }
            if (applyVPN)
            {
                destination.VPN = source.VPN;
            }
            if (applyInformation)
            {
                destination.MetaInformation = source.MetaInformation;
            }
            if (applyCustomImage)
            {
                destination.ImageName = source.ImageName;
            }
        }

        #endregion

        #region Default type templates

        private static string DefaultTypeTemplatesFile => Path.Combine(FileManager.CurrentOptionDirectory, DefaultTypeTemplatesFileName);

        /// <summary>
        /// The sub template ID is joined to the type ID with "|". Example: ("RDP", null) gives
        /// "RDP" and ("RDP", "x") gives "RDP|x". The key is stored as the template's TemplateName.
        /// </summary>
        private static string Key(string typeId, string subTemplateId) => string.IsNullOrEmpty(subTemplateId) ? typeId : typeId + "|" + subTemplateId;

        private static List<Connection> LoadDefaultTypeTemplates()
        {
            // A missing file, or one that deserializes to null, gives an empty list. The file is
            // read on every call with no cache, so each method sees what is on disk at that
            // moment.
            if (!File.Exists(DefaultTypeTemplatesFile))
            {
                return new List<Connection>();
            }

            var templates = (Connection[])SerializationManager.LoadObjectFromFile(DefaultTypeTemplatesFile, typeof(Connection[]));
            return templates == null ? new List<Connection>() : templates.ToList();
        }

        private static void SaveDefaultTypeTemplates(List<Connection> templates)
        {
            // Rewrites the whole file with the list passed in.
            SerializationManager.SaveObjectToFile(DefaultTypeTemplatesFile, templates.ToArray());
        }

        public static bool HasDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId = null)
        {
            string key = Key(defaultTemplateTypeId, subTemplateId);
            return LoadDefaultTypeTemplates().Any(t => t.TemplateName == key);
        }

        public static void ResetDefaultTypeTemplate(string defaultTemplateTypeId)
        {
            var templates = LoadDefaultTypeTemplates();
            // Removes the type's own template and all its sub templates. Example: for "RDP" it
            // removes "RDP" and "RDP|x" but not "RDPx", because the prefix includes the "|". The
            // file is written only when something was removed.
            if (templates.RemoveAll(t => t.TemplateName == defaultTemplateTypeId || ((string)t.TemplateName).StartsWith(defaultTemplateTypeId + "|")) > 0)
            {
                SaveDefaultTypeTemplates(templates);
            }
        }

        /// <summary>
        /// Makes sure the type has its default template (a new entry of the type with the default
        /// settings) in the file beside the options, where it is edited.
        /// </summary>
        public static bool EditDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId = null)
        {
            string key = Key(defaultTemplateTypeId, subTemplateId);
            var templates = LoadDefaultTypeTemplates();
            // An existing template for the key is kept as it is. A new one is created and saved
            // only when none is stored.
            if (templates.All(t => t.TemplateName != key))
            {
                Connection template = NewOfType(defaultTemplateTypeId);
                if (template == null)
                {
                    // False only when no template is stored for the key and the type identifier
                    // names no ConnectionType.
                    return false;
                }

                template.TemplateName = key;
                template.IsTemplate = true;
                templates.Add(template);
                SaveDefaultTypeTemplates(templates);
            }

            // The path is written to the console as the place where the template is to be edited.
            Console.WriteLine(DefaultTypeTemplatesFile);
            return true;
        }

        /// <summary>
        /// A new entry from the type's default template (or, with reset or none stored, a new
        /// entry of the type; null instead when allowNull), placed in currentGroup.
        /// </summary>
        public static Connection CreateDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId, bool allowNull, string currentGroup, bool reset = false)
        {
            string key = Key(defaultTemplateTypeId, subTemplateId);
            Connection template = reset ? null : LoadDefaultTypeTemplates().FirstOrDefault(t => t.TemplateName == key);
            Connection connection;
            if (template != null)
            {
                connection = template.Clone(false, true);
                connection.IsTemplate = false;
                // Clearing TemplateName removes the key from the copy, so the new entry is not
                // found as a default template by later key lookups.
                connection.TemplateName = string.Empty;
            }
            else
            {
                if (allowNull)
                {
                    return null;
                }
                connection = NewOfType(defaultTemplateTypeId);
                if (connection == null)
                {
                    return null;
                }
            }

            // A sub template ID overrides the subtype on both paths, whether the entry came from a
            // stored template or was newly created.
            if (!string.IsNullOrEmpty(subTemplateId))
            {
                connection.ConnectionSubType = subTemplateId;
            }
            // A null group places the entry at the root, stored as an empty string.
            connection.Group = currentGroup ?? string.Empty;
            return connection;
        }

        public static Connection CreateDefaultTypeTemplate(ConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
            => CreateDefaultTypeTemplate(connectionType.ToString(), connectionSubType, allowNull, currentGroup);

        /// <summary>
        /// The identifier is "Group." plus the enum value's name, which NewOfType splits at the dot
        /// to set the folder type; the other overloads below follow the same pattern.
        /// </summary>
        public static Connection CreateDefaultTypeTemplate(GroupConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
            => CreateDefaultTypeTemplate(nameof(ConnectionType.Group) + "." + connectionType, connectionSubType, allowNull, currentGroup);

        public static Connection CreateDefaultTypeTemplate(DataEntryConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
            => CreateDefaultTypeTemplate(nameof(ConnectionType.DataEntry) + "." + connectionType, connectionSubType, allowNull, currentGroup);

        public static Connection CreateDefaultTypeTemplate(CredentialResolverConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
            => CreateDefaultTypeTemplate(nameof(ConnectionType.Credential) + "." + connectionType, connectionSubType, allowNull, currentGroup);

        public static Connection CreateDefaultTypeTemplate(DocumentConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
            => CreateDefaultTypeTemplate(nameof(ConnectionType.Document) + "." + connectionType, connectionSubType, allowNull, currentGroup);

        /// <summary>
        /// A new entry for a type identifier: "RDP", or "Credential.Personal" (entry type, then the
        /// kind of folder, data entry, credential or document).
        /// </summary>
        private static Connection NewOfType(string typeId)
        {
            // A null identifier becomes empty and does not parse, so the result is null. Parts
            // after the second are ignored.
            string[] parts = (typeId ?? string.Empty).Split('.');
            if (!Enum.TryParse(parts[0], out ConnectionType connectionType))
            {
                return null;
            }

            Connection connection = ConnectionManager.CreateConnectionDynamicInstance(connectionType, true);
            // An identifier with no dot gives a plain new entry of that type.
            if (parts.Length < 2)
            {
                return connection;
            }

            // A second part that does not parse for the type, or a type with no case here, leaves
            // the new entry with its defaults.
            switch (connectionType)
            {
                case ConnectionType.Group when Enum.TryParse(parts[1], out GroupConnectionType groupType):
                    connection.GroupDetails.GroupType = groupType;
                    break;
                case ConnectionType.Credential when Enum.TryParse(parts[1], out CredentialResolverConnectionType credentialType):
                    connection.Credentials.CredentialType = credentialType;
                    break;
                case ConnectionType.Document when Enum.TryParse(parts[1], out DocumentConnectionType documentType):
                    connection.Document.DocumentType = documentType;
                    break;
                case ConnectionType.DataEntry when Enum.TryParse(parts[1], out DataEntryConnectionType dataEntryType):
                    // The data entry gets exactly one type, replacing any list it had.
                    connection.DataEntry.ConnectionTypes = new List<DataEntryConnectionTypeInfo> { new DataEntryConnectionTypeInfo(dataEntryType, string.Empty) };
                    break;
            }

            return connection;
        }

        #endregion

        #region My personal entries

        private static string PersonalFile(string fileName) => Path.Combine(FileManager.CurrentOptionDirectory, fileName);

        /// <summary>
        /// An explicit key is used first, then the master key when one exists, then the local key.
        /// Reading and writing must resolve to the same key, or decryption of the file will not
        /// give back the entry.
        /// </summary>
        private static byte[] PersonalKey(byte[] masterKey) => masterKey ?? UnsafeAdvancedEncryptionManager.Masterkey ?? LocalEncryptionManager.Key;

        private static Connection LoadPersonal(string fileName, byte[] key = null)
        {
            string path = PersonalFile(fileName);
            if (!File.Exists(path))
            {
                return null;
            }

            // A missing file gives null; an existing one is decrypted first and the plain bytes
            // are then deserialized.
            byte[] data = LocalEncryptionManager.Decrypt(File.ReadAllBytes(path), PersonalKey(key));
            return (Connection)SerializationManager.LoadObjectFromBytes(data, typeof(Connection));
        }

        private static void SavePersonal(string fileName, Connection connection, byte[] key = null)
        {
            byte[] data = SerializationManager.SaveObjectToBytes(connection);
            // Serialized, encrypted, then written over any existing file of that name.
            File.WriteAllBytes(PersonalFile(fileName), LocalEncryptionManager.Encrypt(data, PersonalKey(key)));
        }

        private static Connection CreatePersonal(string fileName, CredentialResolverConnectionType credentialType, bool allowNull)
        {
            Connection connection = LoadPersonal(fileName);
            // A stored entry always wins. With allowNull and no file the result is null; otherwise
            // a fresh credential entry is returned. That entry is not saved here;
            // SaveMyPersonalCredentialTypeTemplate or SavePersonal stores it.
            if (connection != null || allowNull)
            {
                return connection;
            }

            connection = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.Credential, true);
            connection.Credentials.CredentialType = credentialType;
            return connection;
        }

        public static Connection CreateMyPersonalCredentials(bool allowNull = false)
        {
            return CreatePersonal(MyPersonalCredentialsFileName, CredentialResolverConnectionType.CredentialEntry, allowNull);
        }

        public static Connection CreateMyPersonalPrivateKey(bool allowNull = false)
        {
            return CreatePersonal(MyPersonalPrivateKeyFileName, CredentialResolverConnectionType.CredentialEntry, allowNull);
        }

        public static Connection CreateMyPrivilegedAccount(bool allowNull = false)
        {
            return CreatePersonal(MyPrivilegedAccountFileName, CredentialResolverConnectionType.CredentialEntry, allowNull);
        }

        /// <summary>
        /// Stores an imported entry as the user's personal private key when it holds a key, else as
        /// the user's personal credentials.
        /// </summary>
        public static void SaveMyPersonalCredentialTypeTemplate(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            // Any PrivateKeyType other than None stores the entry in the private key file;
            // otherwise it goes to the credentials file, replacing what was there.
            bool isKey = connection.Credentials.PrivateKeyType != PrivateKeyType.None;
            SavePersonal(isKey ? MyPersonalPrivateKeyFileName : MyPersonalCredentialsFileName, connection);
        }

        public static CredentialMyPersonalCredentialResolver ResolveMyDefaultCredentials()
        {
            // With allowNull false a fresh credential entry stands in when no file is stored, and
            // the same entry is passed to Execute in both of its first two arguments.
            Connection connection = CreateMyPersonalCredentials(false);
            var resolver = new CredentialMyPersonalCredentialResolver(connection.Credentials);
            resolver.Execute(connection, connection, CredentialRepositoryDestination.Default);
            return resolver;
        }

        /// <summary>
        /// Re-encrypts the personal files when the application password changes: read with the
        /// old key, written with the new one (null: the local key).
        /// </summary>
        public static void RekeyMyPersonnalFiles(byte[] oldKey, byte[] newKey)
        {
            // Null maps straight to the local key and skips the master key that PersonalKey would
            // otherwise try. Example: when the application password is removed, oldKey is the
            // master key and newKey is null, so each file is read with the master key and written
            // with the local key.
            byte[] readKey = oldKey ?? LocalEncryptionManager.Key;
            byte[] writeKey = newKey ?? LocalEncryptionManager.Key;
            foreach (string fileName in new[] { MyPersonalCredentialsFileName, MyPersonalPrivateKeyFileName, MyPrivilegedAccountFileName })
            {
                // Missing files give null and are skipped; each file that exists is written back
                // under the same name with the new key.
                Connection connection = LoadPersonal(fileName, readKey);
                if (connection != null)
                {
                    SavePersonal(fileName, connection, writeKey);
                }
            }
        }

        #endregion
    }
}

/*
 * Moves connection entries between the application and outside formats: RDM and RDX export
 * documents (XML or JSON, optionally encrypted with a master key), .rdp files, data source
 * definition files, and password-protected CSV, HTML and XML archives. Imports run file text
 * through Unprotect and SerializationManager into RDMExport or RDMVaultExport objects. A per-entry
 * loop then applies private-vault policy, group rights and duplicate handling, records each
 * outcome in an ImportResult, and can save the added entries through ConnectionManager.DataSource.
 * Exports clone and clean entries in PrepareExportToRDMString, then Protect serializes them and
 * encrypts them when a master key is given. RDP text is parsed line by line into Connection fields
 * and written back by WriteToRDP. The only state kept here is the list of registered import
 * add-ons; everything else comes from the static managers' current data source, options and
 * policy.
 */
using Daldevel.Compression;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Business.Helpers;
using Daldevel.RemoteDesktopManager.Business.Importers;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.RemoteManagement;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Static facade with no instances. Every method reads the current data source, options, policy
    /// and UI through other static managers, so results depend on which vault and data source are
    /// active when a method is called.
    /// </summary>
    public static class ImportExportManager
    {
        /// <summary>
        /// Registered session import add-ons, filled only by RegisterAddOn and never emptied by the
        /// code shown. The list is static, so a registration lasts for the life of the process.
        /// </summary>
        private static readonly List<ISessionImportAddOn> sessionImportAddOns = new List<ISessionImportAddOn>();

        /// <summary>
        /// Returns a fresh array on each read. Callers can index or change the copy without
        /// touching the registration list, but every access allocates.
        /// </summary>
        public static ISessionImportAddOn[] ImportAddOns => sessionImportAddOns.ToArray();

        /// <summary>
        /// Loads data source definitions written by ExportDataSource. Returns null when the name is
        /// empty, when the file does not exist, or when loading fails; a load failure is also
        /// logged and reported to the user with the file's short name.
        /// </summary>
        public static BaseConnectionDataSource[] ImportDataSource(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return null;
            }

            DataSourceExporter dataSourceExporter = null;

            try
            {
                // The existence check above uses the name as given, and only the load uses the
                // resolved full path. A relative name therefore has to exist relative to the
                // process's current directory to get this far.
                fileName = FileManager.GetFullPath(fileName);
                // The cast throws if the file holds another type. The general catch below handles
                // that the same way as a parse error.
                dataSourceExporter = (DataSourceExporter)SerializationManager.LoadObjectFromFile(fileName, typeof(DataSourceExporter));
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToImportTheFileX, Path.GetFileName(fileName)));
            }

            // dataSourceExporter stays null when the load failed, so the null-conditional returns
            // null instead of throwing.
            return dataSourceExporter?.DataSources;
        }

        /// <summary>
        /// Builds the vault export used for an "export all" of the current repository. It keeps
        /// entries whose password the user can view and that the user can edit, clears
        /// AllowPasswordVariable on them, logs the export, and returns null when nothing qualifies.
        /// </summary>
        public static RDMVaultExport GetRDMExportStringForCurrentVault(IExportModeResult exportSelectMode, RepositoryEntity vault, RDMVaultExport[] rdmVaultExports, bool isLastVault, SerializationFormat serializationFormat = SerializationFormat.Both)
        {
            // Both checks must pass for an entry to be exported. Passing false to CanViewPassword
            // asks without a prompt, so the filter runs silently over every connection.
            var filterConnections = ConnectionManager.Connections
                .Where(c => ActionManager.CanViewPassword(c, false) && SecurityManager.EnableEdit(c)).ToList();
                
            // Only entries that have AllowPasswordVariable set are cloned before the flag is
            // cleared, so the live entries in ConnectionManager keep their setting. For the other
            // entries, setting false changes nothing, so they are passed by reference.
            filterConnections = filterConnections.Select(c => c.AllowPasswordVariable ? c.Clone(true) : c).ToList(); filterConnections.ForEach(c => c.AllowPasswordVariable = false);
            // Maps the serialization format to the log format: Xml gives Xml, Json gives Json, and
            // Both (the default) gives Unknown.
            LogConnectionExportedFormat logConnectionExportedFormat = serializationFormat == SerializationFormat.Xml ? LogConnectionExportedFormat.Xml : serializationFormat == SerializationFormat.Json ? LogConnectionExportedFormat.Json : LogConnectionExportedFormat.Unknown;
            // Logging happens before the empty check, so an export attempt is recorded even when
            // no entry qualifies and null is returned.
            LogManager.LogExportAll(exportSelectMode.IncludeCredentials, !string.IsNullOrEmpty(exportSelectMode.MasterKey), logConnectionExportedFormat);
            
            if (filterConnections.IsNullOrEmpty() || filterConnections.Count == 0)
            {
                return null;
            }

            // IncludeRelated and LogExport are fixed to false: linked entries are not added, and
            // the per-entry export log in PrepareExportToRDMString is skipped because the summary
            // log entry above was already written.
            ConnectionExportSettings connectionExportSettings = new ConnectionExportSettings
            {
                ExcludeShortcuts = false,
                ExportSerializationFormat = serializationFormat,
                IncludeAttachments = exportSelectMode.IncludeAttachments,
                IncludeCredentials = exportSelectMode.IncludeCredentials,
                IncludeDocumentation = exportSelectMode.IncludeDocumentation,
                IncludeRelated = false,
                LogExport = false,
                IncludeSecurityGroups = exportSelectMode.IncludeSecurityGroups,
                MasterKey = exportSelectMode.MasterKey.ToSecureString(),
                RemoveAllGroups = exportSelectMode.RemoveAllFolders,
                Version = exportSelectMode.ExportFileVersion
            };

            // Builds the export for RepositoryManager.Repository, the repository currently active.
            // The result is not encrypted here; ProtectRDMVaultExports does that for a set of
            // vault exports.
            return ImportExportManager.ConvertToRDMVaultExport(RepositoryManager.Repository, filterConnections.ToArray(), connectionExportSettings, false);
        }

        /// <summary>
        /// Reads an RDX file, which holds an array of vault exports. It returns null for an empty
        /// name, an empty or invalid file (with a message), a cancelled or failed master-key
        /// prompt, content that does not deserialize, or a format version above 2.
        /// </summary>
        public static RDMVaultExport[] DeserializeRDXFile(string fileName, string masterkey = null)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            // The path is resolved before validation, so the error message shows only the file's
            // short name.
            fileName = FileManager.GetFullPath(fileName);

            if (!FileUtils.FileIsValid(fileName))
            {
                var filename = Path.GetFileName(fileName);
                UIManager.ShowErrorMessage(string.Format(MsgResources.TheFileXisEmptyOrInvalid, filename));
                return null;
            }

            // Raw text is read first. Unprotect returns it unchanged when it already looks like
            // XML or JSON, and otherwise asks for the master key and decrypts it.
            var content = FileUtils.ReadAllText(fileName);
            // A null result means the user cancelled the key prompt or four decryption attempts
            // failed; in both cases the user has already been told, so the method just returns
            // null.
            content = Unprotect(content, masterkey);
            if (content == null)
            {
                return null;
            }

            RDMVaultExport[] rdmVaultExports;
            try
            {
                // The third argument is false in every LoadObjectFromString call in this class.
                // Any exception from it is logged at debug level and turned into a generic
                // invalid-RDX message.
                rdmVaultExports = (RDMVaultExport[]) SerializationManager.LoadObjectFromString(content, typeof (RDMVaultExport[]), false);
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);
                UIManager.ShowErrorMessage(MsgResources.UnableToImportTheDataPleaseMakeSureTheFileIsAValidRDXFile);
                return null;
            }

            // Only the first vault's RDMExport.Version is checked, and it stands for the whole
            // file. Version 2 is the newest layout this code writes (see ConvertToRDMVaultExport
            // and Protect), so anything above it is refused as coming from a newer release.
            if (rdmVaultExports != null && rdmVaultExports.Length > 0 && rdmVaultExports[0].RDMExport.Version > 2)
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToImportTheDataMoreRecentVersionOfRDM);
                return null;
            }

            return rdmVaultExports;
        }

        /// <summary>
        /// Entry point for files dropped or opened by the user. RDP and RDM files are imported by
        /// content, VNC files (and RDP files when the user chooses) become entries that link to the
        /// file, and the combined set is handed to the import selection list. Returns false when
        /// nothing was produced or the user cancelled.
        /// </summary>
        public static bool ImportOrLinkFiles(IEnumerable<string> fileNames, string currentGroup, bool? forcelinkRDP = null, string specifiedGroup = null)
        {
            if (!ConnectionManager.IsReady || fileNames == null)
            {
                return false;
            }

            // The null-conditional with ?? false treats a missing data source as not expired; the
            // IsReady check above has already refused a data source that is not ready.
            if (ConnectionManager.DataSource?.IsExpired ?? false)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return false;
            }

            string[] filesToImport, filesToLink;
            // May show one dialog asking whether RDP files should be linked or imported; a Cancel
            // there ends the whole operation with false.
            if (!SplitImportOrLinkFiles(fileNames, out filesToImport, out filesToLink, forcelinkRDP))
            {
                return false;
            }

            // GetConnectionFiles returns null only when an RDP file fails to parse, and that
            // aborts the import. An RDM file that fails to load yields an empty RDMImport instead.
            var importedConenctions = GetConnectionFiles(filesToImport, currentGroup, specifiedGroup);
            var linkedConnections = GetLinkedConnectionFiles(filesToLink, currentGroup);

            // Any null part stops the import, so one failed RDP file discards every other file in
            // the same drop.
            if (importedConenctions == null || importedConenctions.Connections == null || linkedConnections == null)
            {
                return false;
            }

            // Returns false when every file was skipped, for example when all of them were
            // unsupported types.
            if (importedConenctions.Connections.Length == 0 && linkedConnections.Length == 0)
            {
                return false;
            }

            var connections = new List<Connection>();
            // Every entry, imported or linked, is stamped with the current UI engine's repository
            // ID so that it lands in the vault that is on screen.
            var engineId = EngineCurrencyManager.CurrentUIEngine.RepositoryID;
            foreach (var c in importedConenctions.Connections)
            {
                c.RepositoryID = engineId;
                connections.Add(c);
            }

            foreach (var c in linkedConnections)
            {
                c.RepositoryID = engineId;
                connections.Add(c);
            }

            // Imported and linked entries are merged into the RDMImport's Connections, so the
            // selection list shows both kinds together; attachments and handbook pages from RDM
            // files stay as GetConnectionFiles collected them.
            importedConenctions.Connections = connections.ToArray();
            SaveImportedConnections(importedConenctions);

            return true;
        }

        /// <summary>
        /// Adds an import add-on to the shared list. A null add-on or one whose AddOnID is
        /// Guid.Empty is ignored. Duplicates are not checked, so registering the same add-on twice
        /// lists it twice in ImportAddOns.
        /// </summary>
        public static void RegisterAddOn(ISessionImportAddOn sessionImportAddOn, bool isAddOn)
        {
            if(sessionImportAddOn == null || sessionImportAddOn.AddOnID == Guid.Empty)
            {
                return;
            }

            sessionImportAddOns.Add(sessionImportAddOn);
        }

        /// <summary>
        /// Extends an export list with the entries that the listed entries point to: credential
        /// entries from five link fields, plus the VPN session entry and that entry's own
        /// credential. Each added entry is a clone, added at most once per ID, with credentials
        /// cleared when includeCredentials is false.
        /// </summary>
        internal static void ExportRelatedConnections(List<Connection> list, List<Connection> subConnections, bool includeCredentials = true)
        {
            if (list == null)
            {
                return;
            }

            // Iterates over a snapshot because AddLinkedConnection appends to list. Enumerating
            // the list itself while it grows would throw InvalidOperationException. Entries
            // appended during this loop are not visited, so their own links are not followed.
            foreach (var connection in list.ToArray())
            {
               // Each call does nothing for an empty ID, for an ID the data source engine cannot
               // find, or for an entry whose ID is already in the list.
               AddLinkedConnection(connection.CredentialConnectionID, list, includeCredentials);
               AddLinkedConnection(connection.RDP.GatewayCredentialConnectionID, list, includeCredentials);

               AddLinkedConnection(connection.DataEntry.CredentialConnectionID, list, includeCredentials);
               AddLinkedConnection(connection.Tools.CredentialConnectionID, list, includeCredentials);
               AddLinkedConnection(connection.RunAsConnection.CredentialConnectionID, list, includeCredentials);

               // The VPN link is handled inline rather than through AddLinkedConnection because,
               // after the VPN entry is added, its own CredentialConnectionID is also followed one
               // level deep.
               var connectionID = connection.VPN.ExistingSessionID;
               if (!string.IsNullOrEmpty(connectionID))
               {
                   // Looks the entry up in the current data source engine. An ID that is not found
                   // there adds nothing.
                   var conn = EngineCurrencyManager.DataSourceEngine.FindConnection(connectionID);
                   if (conn != null && !list.Exists(item => item.ID == conn.ID))
                   {
                       // The clone is added, not the live entry, so clearing credentials below
                       // never touches data held in the data source engine.
                       var linkedConnection = conn.Clone(true);
                       list.Add(linkedConnection);
                       if (!includeCredentials)
                       {
                           ClearCredentials(linkedConnection);
                       }

                       // Uses conn, the found entry, to read the credential link. The clone has
                       // the same field values, so the result is the same.
                       AddLinkedConnection(conn.CredentialConnectionID, list, includeCredentials);
                   }
               }
            }
        }

        /// <summary>
        /// Fills one CSV row for a data-entry connection. Each data-entry type on the entry writes
        /// its values into the columns recorded for its descriptor in the first pass of
        /// ExportConnectionToCsvFile. The csv and rowCount parameters are not read.
        /// </summary>
        private static void FillCsvExportDataForDataEntry(Connection c, Csv csv, List<string> mappings, Dictionary<DataEntryConnectionTypeDescriptor, string[]> dataEntryConnectionTypeDescriptors, int rowCount, CsvRow csvRow)
        {
            var connection = c;

            // The entry can carry several data-entry types; each writes into the same row, so a
            // column shared by two types ends up with the later type's value.
            c.DataEntry.ConnectionTypes.ForEach(connectionType =>
            {
                csvRow.SetValue(9, connection.DataEntry.Url);
                // A type with no registered descriptor only gets the Url value written above.
                var connectionTypeDescriptor = DataEntryConnectionTypeManager.Find(connectionType.DataEntryConnectionType, connectionType.SubConnectionType);
                if (connectionTypeDescriptor != null)
                {
                    var values = connectionTypeDescriptor.GetCsvValues(connection);
                    if (values == null)
                    {
                        // This return only leaves the lambda for the current type; the remaining
                        // types of the same entry are still processed.
                        return;
                    }

                    // The first pass of ExportConnectionToCsvFile added a dictionary key for every
                    // descriptor it found on the same entries, so this lookup finds the column
                    // list.
                    AssignColumnValues(dataEntryConnectionTypeDescriptors[connectionTypeDescriptor], mappings, values, csvRow);
                }
            });
        }

        /// <summary>
        /// Number of CSV rows an entry produces. Credential entries ask their descriptor, since one
        /// credential can span several rows; a credential whose type is not found gives 0 rows and
        /// is left out of the CSV. Every other entry gives 1.
        /// </summary>
        private static int GetCsvRowCount(Connection connection)
        {
            if (connection.ConnectionType == ConnectionType.Credential)
            {
                var credentialTypeDescriptor = CredentialTypeManager.Find(connection);
                if (credentialTypeDescriptor == null)
                {
                    return 0;
                }

                return credentialTypeDescriptor.GetCsvRowCount(connection);
            }

            return 1;
        }

        /// <summary>
        /// Shows the master-key login dialog. Returns null on cancel, which Unprotect treats as an
        /// abort and not as a wrong key.
        /// </summary>
        private static string GetMasterKey()
        {
            var result = UIService.ShowXmlMasteyKeyLogin();
            return result.Canceled ? null : result.MasterKey;
        }

        /// <summary>
        /// Runs the import rules for an RDMExport without saving: sorts groups first, asks about
        /// permissions when the data comes from another database, then classifies each entry as
        /// added, skipped, ignored or overwritten. Returns null for empty input, for a cancel at
        /// any prompt, or when private-vault policy refuses a non-credential entry.
        /// </summary>
        private static ImportResult ProcessRDMFileForImport(string currentGroup, RDMExport export, bool callBeforeImportFromFile = true, ImportParameter parameters = null)
        {
            parameters = parameters ?? new ImportParameter();
            // Key 0 for groups and 1 for everything else puts every group entry before any other
            // entry; ThenBy on GroupMain then orders each part by folder path.
            var connections = export.Connections
                .OrderBy(t => t.ConnectionType == ConnectionType.Group ? 0 : 1)
                .ThenBy(c => c.GroupMain).ToArray();
            if (connections.IsNullOrEmpty())
            {
                return null;
            }

            // Handle permissions
            var idx = 1;
            // idx holds the permission choice: 1 keeps permissions (the default, also when
            // DatabaseID is empty or matches this database), 0 strips them, and -1 cancels. The
            // prompt is shown only when the data comes from another database.
            if (!string.IsNullOrEmpty(export.DatabaseID) && export.DatabaseID != DataSourceManager.DBID)
            {
                // Asks only when at least one entry would restrict access: a restricted view, or a
                // restricted role override with at least one restricting permission. Entries
                // without restrictions import unchanged with no prompt.
                if (connections.Any(c =>
                {
                    if (c.Security.ViewOverride == SecurityRoleOverride.Restrict)
                    {
                        return true;
                    }
                    if (c.Security.RoleOverride == SecurityRoleOverride.Restrict && c.Security.Permissions != null)
                    {
                        if (c.Security.Permissions.Any(p => p.Override == SecurityRoleOverride.Restrict))
                        {
                            return true;
                        }
                    }

                    return false;
                }))
                {
                    // Yes maps to 0 (remove permissions) and No to 1 (keep). Any other result,
                    // such as Cancel or closing the dialog, gives -1 and aborts.
                    switch (UIService.ShowYesNoCancelMessage(ImageResources.DashboardImportLarge,
                        MsgResources.TheDataYouArePastingIsFromADifferentDatabase,
                        MsgResources.RemovePermissionsFromImportedEntries,
                        MsgResources.KeepConfiguredPermissions))
                    {
                        case DialogResult.Yes:
                            idx = 0;
                            break;
                        case DialogResult.No:
                            idx = 1;
                            break;
                        default:
                            idx = -1;
                            break;
                    }
                }
            }

            if (idx == -1)
            {
                return null;
            }

            if (idx == 0)
            {
                // Clears export.Connections, but the sorted array holds the same instances, so the
                // entries processed below are cleared too.
                foreach (var connection in export.Connections)
                {
                    connection.Security.RoleOverride = SecurityRoleOverride.Default;
                    connection.Security.Permissions = new ConnectionPermission[0];
                    connection.Security.ViewOverride = SecurityRoleOverride.Default;
                    connection.Security.ViewRoles = new string[0];
                }
            }

            if (callBeforeImportFromFile)
            {
                // The data source may replace or adjust the array; this happens after the
                // permission clearing and before the target group is applied.
                connections = ConnectionManager.DataSource.BeforeImportFromFile(connections);
            }

            if (!string.IsNullOrEmpty(currentGroup))
            {
                foreach (var connection in connections)
                {
                    // Places each entry under currentGroup by combining it with the entry's
                    // GroupMain. Any other group paths the entry had are replaced by this single
                    // value.
                    connection.Group = FileUtils.Combine(currentGroup, connection.GroupMain);
                }
            }

            // Security groups are checked after regrouping, so the check sees the final group
            // paths.
            SecurityGroupManager.ValidateSecurityGroup(connections);
            var result = new ImportResult(connections);
            // duplicationAction starts with the caller's choice and may be replaced by the user's
            // answer to a duplicate prompt; the new value then applies to later duplicates.
            var duplicationAction = parameters.DuplicationAction;
            // true means access-denied entries are skipped silently; it becomes true when the user
            // picks the second button of the access-denied prompt.
            var hasRightAction = parameters.MissingRightsAction == MissingRightsAction.Skip;
            foreach (var connection in connections)
            {
                // In the private vault under a policy that allows only credentials, the first
                // non-credential entry aborts the whole import and returns null, so entries
                // already accepted are dropped with it.
                if (PrivateConnectionManager.IsCurrent && PolicyManager.Policy.OnlyAllowCredentialsInPrivateVault &&
                    connection.ConnectionType != ConnectionType.Credential)
                {
                    if (parameters.IsResurrection)
                    {
                        LogManager.LogEntryResurrectionFailed(connection, MsgResources.OnlyCredentialEntriesAreSupportedInThePrivateVault);
                    }

                    UIManager.ShowMessage(MsgResources.OnlyCredentialEntriesAreSupportedInThePrivateVault);
                    return null;
                }

                // Marks the entry as private exactly when the private vault is the current one,
                // whatever the entry carried in the file.
                connection.IsPrivate = PrivateConnectionManager.IsCurrent;

                // The right to add is checked for the entry's final group, after currentGroup was
                // applied.
                var canSaveResult = SecurityManager.CanAddInGroup(connection.Group);
                if (!canSaveResult.Result)
                {
                    if (parameters.IsResurrection)
                    {
                        LogManager.LogEntryResurrectionFailed(connection, string.Format(MsgResources.CannotAddInGroupX, connection.Group));
                    }

                    // Counted as skipped even when the user then cancels, but on Cancel the result
                    // is discarded anyway.
                    result.Skip();
                    if (hasRightAction == false)
                    {
                        // Yes (Skip) skips only this entry, No (Skip all) sets hasRightAction so
                        // later denials are skipped without asking, and Cancel aborts the whole
                        // import.
                        var dialogResult = UIService.ShowYesNoCancelMessage(ApplicationService.Descriptor.ApplicationLarge, UIService.GetAccessDeniedMessage(canSaveResult, true), UIResources.butSkip, UIResources.butSkipAll, UIResources.butCancel, string.Empty);
                        if (dialogResult == DialogResult.Cancel)
                        {
                            return null;
                        }
                        if (dialogResult == DialogResult.No)
                        {
                            hasRightAction = true;
                        }
                    }
                }
                else
                {
                    // Gives unnamed entries the name of their template, so both the duplicate
                    // check and later messages have a name to show.
                    if (string.IsNullOrEmpty(connection.Name) && !string.IsNullOrEmpty(connection.TemplateName))
                    {
                        connection.Name = connection.TemplateName;
                    }

                    // Group entries that clash with an existing group of the same name are never
                    // imported or overwritten, only counted as ignored.
                    if (GroupConnectionTypeManager.IsDuplicate(connection, false, true))
                    {
                        if (parameters.IsResurrection)
                        {
                            LogManager.LogEntryResurrectionFailed(connection, MsgResources.CantDuplicateGroupWithTheSameName);
                        }

                        result.Ignore();
                    }
                    else
                    {
                        // Existence is checked by ID in the private vault or the regular data,
                        // depending on which is current; an ID that is not there is always added.
                        var exists = PrivateConnectionManager.IsCurrent ? PrivateConnectionManager.Exists(connection.ID) : ConnectionManager.Exists(connection.ID);
                        if (!exists)
                        {
                            result.Add(connection);
                        }
                        else
                        {
                            // A remembered choice is applied without asking. Each case ends with
                            // continue to go on to the next entry; any other value falls through
                            // to the prompt below.
                            switch (duplicationAction)
                            {
                                case DuplicateAction.Ignore:
                                    result.Ignore();
                                    continue;

                                case DuplicateAction.Overwrite:
                                    result.Overwrite();
                                    result.Add(connection);
                                    continue;

                                case DuplicateAction.CreateNew:
                                    // A fresh Guid makes the entry a new one beside the existing
                                    // entry instead of replacing it.
                                    connection.ID = Guid.NewGuid();
                                    // Group is reduced to the first entry of Groups, so only one
                                    // group path is kept for the new copy.
                                    connection.Group = connection.Groups[0];
                                    result.Add(connection);
                                    continue;
                            }

                            var msg = string.Format(MsgResources.TheSessionXAlreadyExistsPleaseSelectAnAction, connection.Name);
                            // The second argument tells the dialog whether more than one entry is
                            // being imported. The answer replaces duplicationAction, so an Ignore,
                            // Overwrite or CreateNew answer is reused by the first switch for
                            // later duplicates.
                            duplicationAction = UIService.ShowDuplicateActionMessage(msg, connections.Length > 1);

                            switch (duplicationAction)
                            {
                                // Cancel discards everything collected so far by returning null.
                                case DuplicateAction.Cancel:
                                    return null;
                                case DuplicateAction.Apply:
                                case DuplicateAction.Ignore:
                                    result.Ignore();
                                    break;
                                // ApplyToAll is handled here exactly like Overwrite for this
                                // entry.
                                case DuplicateAction.ApplyToAll:
                                case DuplicateAction.Overwrite:
                                    result.Overwrite();
                                    result.Add(connection);
                                    break;
                                // ApplyToAllNoImports is handled here exactly like CreateNew for
                                // this entry.
                                case DuplicateAction.ApplyToAllNoImports:
                                case DuplicateAction.CreateNew:
                                    connection.ID = Guid.NewGuid();
                                    connection.Group = connection.Groups[0];
                                    result.Add(connection);
                                    break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a new RDP entry from the text of an .rdp file. Width and height are gathered
        /// across lines, since they may appear in any order, and turned into a ScreenSize preset
        /// after the last line. Exceptions from ParseRDPLine are not caught here and reach the
        /// caller.
        /// </summary>
        public static Connection BuildRDPConnection(string rdpContent)
        {
            var connection = ConnectionManager.CreateConnectionInstance(ConnectionType.RDP, false);
            bool loadScreenSizes = true;
            int height = 0;
            int width = 0;
            string line;

            // StringReader.ReadLine splits on \r\n, \n or \r, so files with any line-ending style
            // are parsed line by line.
            using (var reader = new StringReader(rdpContent))
            {
                while ((line = reader.ReadLine()) != null)
                {
                    // The ref arguments carry the fullscreen flag and the size seen so far from
                    // one line to the next.
                    ParseRDPLine(line, connection, ref loadScreenSizes, ref height, ref width);
                }

                // Skipped when a "screen mode id:i:2" line turned on fullscreen, so the size lines
                // never override fullscreen.
                if (loadScreenSizes)
                {
                    LoadScreenSizes(connection, height, width);
                }

                return connection;
            }
        }

        /// <summary>
        /// Wraps prepared entries, attachments and handbook pages in a version 2 RDMExport, then in
        /// an RDMVaultExport carrying the vault's ID, name, description and offline flag. Returns
        /// null when vault is null or preparation fails. Nothing is encrypted here.
        /// </summary>
        public static RDMVaultExport ConvertToRDMVaultExport(RepositoryEntity vault, Connection[] connections, ConnectionExportSettings connectionExportSettings, bool showWaitProgress = true)
        {
            if (vault == null)
            {
                return null;
            }

            var connectionList = new List<Connection>();
            var attachmentItems = new List<AttachmentItem>();
            var connectionHandbookPages = new List<ConnectionHandbookPage>();

            // Preparation fills the three lists, clones the entries, and applies credential, group
            // and permission settings; it returns false for empty input or null settings.
            if (!PrepareExportToRDMString(connectionList, attachmentItems, connectionHandbookPages, connections, connectionExportSettings))
            {
                return null;
            }

            // Version 2 is the document layout that DeserializeRDMFile and DeserializeRDXFile
            // accept as current; a higher number would be refused on import.
            var export = new RDMExport
            {
                Version = 2,
                AttachmentItems = attachmentItems.ToArray(),
                ConnectionHandbookPages = connectionHandbookPages.ToArray(),
                Connections = connectionList.ToArray(),
                DatabaseID = DataSourceManager.DBID
            };

            // DatabaseID is stored both on the vault wrapper and in the inner export.
            // GetRDMVaultExportsFromFile compares the wrapper's value of the first vault with the
            // local DBID.
            return new RDMVaultExport
            {
                DatabaseID = DataSourceManager.DBID,
                VaultID = vault.ID.ToString(),
                VaultName = vault.Name,
                VaultDescription = vault.Description,
                VaultAllowOffline = vault.IsAllowedOffline,
                RDMExport = export
            };
        }

        /// <summary>
        /// True only when FileUtils.FileIsValid accepts the file and SerializationManager does not
        /// find it to be an empty XML file.
        /// </summary>
        public static bool IsValidXmlFile(string filename)
        {
            if (!FileUtils.FileIsValid(filename))
                return false;

            return !SerializationManager.IsEmptyXmlFile(filename);
        }

        /// <summary>
        /// Serializes entries as RDM text and encrypts it when a master key is given. Version1
        /// writes a bare Connection[] and drops attachments, handbook pages and database ID;
        /// Version2 wraps everything in an RDMExport. Only Json selects JSON; Xml and Both both
        /// produce XML.
        /// </summary>
        public static string Protect(Connection[] connections, SecureString masterKey,
            SerializationFormat serializationFormat = SerializationFormat.Both,
            RDMExportVersion version = RDMExportVersion.Version2, string databaseID = "",
            AttachmentItem[] attachmentItems = null, ConnectionHandbookPage[] connectionHandbookPages = null)
        {
            string xml;
            // The Version1 layout is what DeserializeRDMFile falls back to when the text is not an
            // RDMExport, so both layouts can be read back.
            if (version == RDMExportVersion.Version1)
            {
                if(serializationFormat == SerializationFormat.Json)
                {
                    xml = JsonManager.SaveObjectToString(connections);
                }
                else
                {
                    xml = SerializationManager.SaveObjectToString(connections);
                }
            }
            else
            {
                var export = new RDMExport
                {
                    Version = 2,
                    AttachmentItems = attachmentItems,
                    ConnectionHandbookPages = connectionHandbookPages,
                    Connections = connections,
                    DatabaseID = databaseID
                };
                // The variable is named xml but holds JSON on this branch.
                if (serializationFormat == SerializationFormat.Json)
                {
                    xml = JsonManager.SaveObjectToString(export);
                }
                else
                {
                    xml = SerializationManager.SaveObjectToString(export);
                }
            }


            // Without a key the serialized text is returned as is. Unprotect later recognizes it
            // as XML or JSON and skips decryption.
            if (masterKey == null || masterKey.IsNullOrEmpty())
            {
                return xml;
            }
            else
            {
                return ProtectWithMasterKey(masterKey, xml, version);
            }
        }

        /// <summary>
        /// Serializes an array of vault exports (the RDX layout) as JSON or XML and passes it to
        /// ProtectWithMasterKey, which returns the plain text when the key is empty.
        /// </summary>
        public static string ProtectRDMVaultExports(SecureString masterKey, RDMVaultExport[] rdmVaultExports, SerializationFormat serializationFormat = SerializationFormat.Both, RDMExportVersion version = RDMExportVersion.Version2)
        {
            string xml;
            if (serializationFormat == SerializationFormat.Json)
            {
                xml = JsonManager.SaveObjectToString(rdmVaultExports);
            }
            else
            {
                xml = SerializationManager.SaveObjectToString(rdmVaultExports);
            }

            // version only selects the encryption scheme here; the serialized layout does not
            // depend on it.
            return ProtectWithMasterKey(masterKey, xml, version);
        }

        /// <summary>
        /// Reads an RDM file in either layout. Returns null for an empty name, an invalid file, a
        /// cancelled or failed master key, content that parses as neither layout, or a version
        /// above 2; every case except the empty name shows a message.
        /// </summary>
        public static RDMExport DeserializeRDMFile(string fileName, string masterkey = null)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            fileName = FileManager.GetFullPath(fileName);

            if (!FileUtils.FileIsValid(fileName))
            {
                var filename = Path.GetFileName(fileName);
                UIManager.ShowErrorMessage(string.Format(MsgResources.TheFileXisEmptyOrInvalid, filename));
                return null;
            }

            var content = FileUtils.ReadAllText(fileName);
            // May prompt for the master key up to four times when masterkey is null or wrong.
            content = Unprotect(content, masterkey);
            if (content == null)
            {
                return null;
            }

            RDMExport export;
            try
            {
                // Tries the Version 2 layout first. An XmlDeserializationException moves on to the
                // bare-array layout; any other exception is reported as an invalid file.
                export = (RDMExport)SerializationManager.LoadObjectFromString(content, typeof(RDMExport), false);
            }
            catch (XmlDeserializationException)
            {
                // A bare Connection[] carries no version, so the export is marked as Version 1 and
                // holds only the entries, with no attachments, pages or database ID.
                export = new RDMExport
                {
                    Version = 1
                };

                try
                {
                    // When this second attempt also fails, the file counts as invalid.
                    export.Connections = (Connection[]) SerializationManager.LoadObjectFromString(content, typeof(Connection[]), false);
                }
                catch (Exception ex)
                {
                    LogManager.LogDebug(ex);

                    UIManager.ShowErrorMessage(MsgResources.UnableToImportTheDataPleaseMakeSureTheFileIsAValidRDMFile);
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);

                UIManager.ShowErrorMessage(MsgResources.UnableToImportTheDataPleaseMakeSureTheFileIsAValidRDMFile);
                return null;
            }

            // Versions 1 and 2 pass this check.
            if (export.Version > 2)
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToImportTheDataMoreRecentVersionOfRDM);
                return null;
            }

            return export;
        }

        /// <summary>
        /// Reads an RDM file as a bare entry array and returns its first SSH tunnel entry, or null
        /// when there is none or the file is invalid.
        /// </summary>
        public static Connection GetSSHTunnelConnectionFromRDMFile(string fileName)
        {
            // Read connections from the RDM file, and try to find the SSH Tunnel

            Connection[] connections = ReadConnectionsFromRDMFile(fileName);

            if (connections == null)
            {
                return null;
            }

            // When several SSH tunnel entries are present, the one listed first wins.
            return connections.FirstOrDefault(c => c.ConnectionType == ConnectionType.SSHTunnel);
        }

        /// <summary>
        /// Same as GetSSHTunnelConnectionFromRDMFile, but for the first VPN entry.
        /// </summary>
        public static Connection GetVPNConnectionFromRDMFile(string fileName)
        {
            // Read connections from the RDM file, and try to find the VPN

            Connection[] connections = ReadConnectionsFromRDMFile(fileName);

            if (connections == null)
            {
                return null;
            }

            return connections.FirstOrDefault(c => c.ConnectionType == ConnectionType.VPN);
        }

        /// <summary>
        /// Loads the file and runs the full import with callBeforeImportFromFile set to true. When
        /// loading fails, export is null and the overload below returns null.
        /// </summary>
        public static ImportResult ImportFromRDMFile(string currentGroup, string fileName, ImportParameter parameters = null, string masterkey = null)
        {
            var export = DeserializeRDMFile(fileName, masterkey);
            // Saving follows parameters.AutomaticallySaveToDataSource in the overload.
            return ImportExportManager.ImportFromRDMFile(currentGroup, export, true, parameters);
        }

        /// <summary>
        /// Imports RDM text that is already plain (not encrypted), for example pasted text. A
        /// failure of the bare-array fallback is not caught and reaches the caller.
        /// </summary>
        public static ImportResult ImportFromRDMString(string currentGroup, string value, ImportParameter parameters = null)
        {
            RDMExport export;
            try
            {
                // Unprotect is not called here, so encrypted text is not decrypted and does not
                // deserialize.
                export = (RDMExport)SerializationManager.LoadObjectFromString(value, typeof(RDMExport), false);
            }
            catch (XmlDeserializationException)
            {
                // The fallback mirrors DeserializeRDMFile: text that is not an RDMExport is read
                // as a bare Connection[] and marked as Version 1.
                export = new RDMExport
                {
                    Version = 1,
                    Connections = (Connection[])SerializationManager.LoadObjectFromString(value, typeof(Connection[]), false)
                };
            }

            return ImportExportManager.ImportFromRDMFile(currentGroup, export, true, parameters);
        }

        /// <summary>
        /// Core import: applies the target group, drops unknown security groups, sorts each entry
        /// into added, skipped, ignored or overwritten with the same rules as
        /// ProcessRDMFileForImport, then optionally saves the added entries. Unlike that method it
        /// neither sorts groups first nor asks about permissions from another database.
        /// </summary>
        public static ImportResult ImportFromRDMFile(string currentGroup, RDMExport export, bool callBeforeImportFromFile = true, ImportParameter parameters = null)
        {
            parameters = parameters ?? new ImportParameter();

            // A null export gives null connections, which the check below turns into a null
            // result.
            var connections = export?.Connections;

            if (connections.IsNullOrEmpty())
            {
                return null;
            }

            // The data source may replace the array before any rule is applied.
            if (callBeforeImportFromFile)
            {
                connections = ConnectionManager.DataSource.BeforeImportFromFile(connections);
            }

            if (!string.IsNullOrEmpty(currentGroup))
            {
                foreach (var connection in connections)
                {
                    connection.Group = FileUtils.Combine(currentGroup, connection.GroupMain);
                }
            }

            var allSecurityGroups = SecurityGroupManager.GetAllSecurityGroups();

            // Entries whose security group is not known locally lose it. For example, an entry
            // whose SecurityGroup is missing from GetAllSecurityGroups ends up with Guid.Empty,
            // while entries with Guid.Empty are not examined at all.
            var connectionsWithSecurityGroups = connections.Where(c => c.SecurityGroup != Guid.Empty).ToArray();
            for (int i = 0; i < connectionsWithSecurityGroups.Length; i++)
            {
                var connection = connectionsWithSecurityGroups[i];
                // All returns true when no local group has that ID, including when the local list
                // is empty.
                if (allSecurityGroups.All(sg => sg.ID != connection.SecurityGroup))
                    connection.SecurityGroup = Guid.Empty;
            }

            // The loop below follows the same rules as ProcessRDMFileForImport: private-vault
            // policy, group rights with the Skip, Skip all and Cancel prompt, name fallback,
            // group-name duplicates, then ID duplicates handled by duplicationAction.
            var result = new ImportResult(connections);
            var duplicationAction = parameters.DuplicationAction;
            var hasRightAction = parameters.MissingRightsAction == MissingRightsAction.Skip;
            foreach (var connection in connections)
            {
                // One non-credential entry in the private vault under that policy aborts the whole
                // import before anything is saved.
                if (PrivateConnectionManager.IsCurrent && PolicyManager.Policy.OnlyAllowCredentialsInPrivateVault &&
                    connection.ConnectionType != ConnectionType.Credential)
                {
                    if (parameters.IsResurrection)
                    {
                        LogManager.LogEntryResurrectionFailed(connection, MsgResources.OnlyCredentialEntriesAreSupportedInThePrivateVault);
                    }

                    UIService.ShowMessage(MsgResources.OnlyCredentialEntriesAreSupportedInThePrivateVault);
                    return null;
                }

                // The private flag is set before the rights check, so even skipped entries carry
                // it.
                connection.IsPrivate = PrivateConnectionManager.IsCurrent;

                // Evaluated against the group after currentGroup was combined in above.
                var canSaveResult = SecurityManager.CanAddInGroup(connection.Group);
                if (!canSaveResult.Result)
                {
                    if (parameters.IsResurrection)
                    {
                        LogManager.LogEntryResurrectionFailed(connection, string.Format(MsgResources.CannotAddInGroupX, connection.Group));
                    }

                    // Skipped entries never reach result.Added, so the save step below ignores
                    // them.
                    result.Skip();
                    if (hasRightAction == false)
                    {
                        var dialogResult = UIService.ShowYesNoCancelMessage(ApplicationService.Descriptor.ApplicationLarge, UIService.GetAccessDeniedMessage(canSaveResult, true), UIResources.butSkip, UIResources.butSkipAll, UIResources.butCancel, string.Empty);
                        if (dialogResult == DialogResult.Cancel)
                        {
                            return null;
                        }
                        if (dialogResult == DialogResult.No)
                        {
                            hasRightAction = true;
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(connection.Name) && !string.IsNullOrEmpty(connection.TemplateName))
                    {
                        connection.Name = connection.TemplateName;
                    }

                    // Group entries that duplicate an existing group name are ignored and never
                    // saved.
                    if (GroupConnectionTypeManager.IsDuplicate(connection, false, true))
                    {
                        if (parameters.IsResurrection)
                        {
                            LogManager.LogEntryResurrectionFailed(connection, MsgResources.CantDuplicateGroupWithTheSameName);
                        }

                        result.Ignore();
                    }
                    else
                    {
                        // Lookup by ID only; two entries with the same name but different IDs are
                        // not duplicates here.
                        var exists = PrivateConnectionManager.IsCurrent ? PrivateConnectionManager.Exists(connection.ID) : ConnectionManager.Exists(connection.ID);
                        if (!exists)
                        {
                            result.Add(connection);
                        }
                        else
                        {
                            // A previously chosen Ignore, Overwrite or CreateNew is applied
                            // without a prompt.
                            switch (duplicationAction)
                            {
                                case DuplicateAction.Ignore:
                                    result.Ignore();
                                    continue;

                                case DuplicateAction.Overwrite:
                                    result.Overwrite();
                                    result.Add(connection);
                                    continue;

                                case DuplicateAction.CreateNew:
                                    connection.ID = Guid.NewGuid();
                                    connection.Group = connection.Groups[0];
                                    result.Add(connection);
                                    continue;
                            }

                            var msg = string.Format(MsgResources.TheSessionXAlreadyExistsPleaseSelectAnAction, connection.Name);
                            // The prompt's answer becomes the action for later duplicates as well.
                            duplicationAction = UIService.ShowDuplicateActionMessage(msg, connections.Length > 1);

                            switch (duplicationAction)
                            {
                                case DuplicateAction.Cancel:
                                    return null;
                                case DuplicateAction.Apply:
                                case DuplicateAction.Ignore:
                                    result.Ignore();
                                    break;
                                case DuplicateAction.ApplyToAll:
                                case DuplicateAction.Overwrite:
                                    result.Overwrite();
                                    result.Add(connection);
                                    break;
                                case DuplicateAction.ApplyToAllNoImports:
                                case DuplicateAction.CreateNew:
                                    connection.ID = Guid.NewGuid();
                                    connection.Group = connection.Groups[0];
                                    result.Add(connection);
                                    break;

                            }
                        }
                    }
                }
            }

            // Saving happens only when the caller asks for it; otherwise the caller gets the
            // result and saves, or not, on its own.
            if (parameters.AutomaticallySaveToDataSource)
            {
                int count = 0;
                // The progress total is the number of added entries, which includes overwritten
                // ones because Overwrite also calls result.Add.
                var total = result.Added.Length;
                // The callback receives the progress window; count is captured and incremented
                // once per saved entry so the bar advances one step each.
                UIService.ShowWaitProgress(MsgResources.Importing, total, (progressWindow) =>
                {
                    // All saves go into one batch. EndBatch is in finally, so the batch is closed
                    // even when an AddConnection throws partway through.
                    ConnectionManager.DataSource.BeginBatch();
                    try
                    {
                        foreach (var connection in result.Added)
                        {
                            count++;
                            // A clear-text password from the import is handed to
                            // ConnectionTypeManager.SetHostPassword, and the clear-text field is
                            // then emptied so it is not saved as plain text.
                            if (!string.IsNullOrEmpty(connection.ClearTextPassword))
                            {
                                // The password is set before AddConnection, so the entry is saved
                                // with it already in place.
                                ConnectionTypeManager.SetHostPassword(connection, connection.ClearTextPassword);
                                connection.ClearTextPassword = string.Empty;
                            }

                            // Converts RTF notes only for entries whose data entry has the
                            // SecureNote type.
                            if (!string.IsNullOrEmpty(connection.DataEntry.ClearTextSecureNote) && connection.DataEntry.HasType(DataEntryConnectionType.SecureNote))
                            {
                                ProcessRTFSecureNote(connection);
                            }

                            // For SQL Server authentication the connection string is copied even
                            // when the clear-text value is empty, so ConnectionString ends up
                            // equal to it; for other types the copy happens only when there is
                            // text.
                            if (!string.IsNullOrEmpty(connection.Credentials.ClearTextConnectionString) || connection.Credentials.CredentialType == CredentialResolverConnectionType.SQLServerAuthentication)
                            {
                                connection.Credentials.ConnectionString = connection.Credentials.ClearTextConnectionString;
                                connection.Credentials.ClearTextConnectionString = string.Empty;
                            }

                            // Stamps the entry with the current data source's repository ID,
                            // whatever ID came from the file.
                            connection.RepositoryID = ConnectionManager.DataSource.RepositoryID;
                            // The entry's SharedTemplate flag is passed through unchanged.
                            ConnectionManager.AddConnection(ConnectionManager.DataSource, connection, connection.SharedTemplate, false);
                            progressWindow.SetProgress(count);
                        }
                    }
                    finally
                    {
                        // Runs whether the loop finished or threw.
                        ConnectionManager.DataSource.EndBatch();
                    }
                });
            }

            return result;
        }

        /// <summary>
        /// Builds one XML element string. The name goes through XmlConvert.EncodeName, so "Host
        /// Name" becomes the element Host_x0020_Name; the value goes through StringUtils.XmlEncode.
        /// </summary>
        public static string GetXmlNode(string name, string value)
        {
            return string.Format("<{0}>{1}</{0}>", XmlConvert.EncodeName(name), StringUtils.XmlEncode(value));
        }

        /// <summary>
        /// Called only from the save loop of ImportFromRDMFile, and only for entries whose data
        /// entry has the SecureNote type and a non-empty note.
        /// </summary>
        private static void ProcessRTFSecureNote(Connection importedConnection)
        {
            // The entry keeps its note in ClearTextSecureNote: the imported note stays there, an
            // RTF one as its text (as the data migration makes it).
            importedConnection.DataEntry.ClearTextSecureNote = RtfHelper.ToText(importedConnection.DataEntry.ClearTextSecureNote);
        }

        /// <summary>
        /// Passes the whole import, with entries, attachments and handbook pages, to the selection
        /// list in the UI.
        /// </summary>
        private static void SaveImportedConnections(RDMImport rdmImport)
        {
            UIService.SelectImportSessionList(rdmImport);
        }

        /// <summary>
        /// Writes one .rdp file per entry. fileNames is read by the same index as connections, so
        /// it needs at least as many items. An existing file is not replaced; a numbered name is
        /// tried instead, as traced below.
        /// </summary>
        public static void ExportToRDPFile(Connection[] connections, List<string> fileNames, OpenConnectionMode openConnectionMode)
        {
            // Resolves sensitive values and passwords for all entries once, before any file is
            // written.
            ActionManager.ResolveSensitivesAndPasswords(connections);

            for (var idx = 0; idx < connections.Length; idx++)
            {
                // openConnectionMode can change the written console, credential-prompt and
                // window-position settings.
                var xml = WriteToRDP(connections[idx], openConnectionMode);
                var fileName = fileNames[idx];
                // The base name comes from the requested name, so for "srv.rdp" the candidates are
                // "srv (1).rdp", "srv (2).rdp" and so on, never "srv (1) (2).rdp".
                var fileNameNoExt = FileUtils.GetFileNameWithoutExtension(fileName);
                var extension = FileUtils.GetExtension(fileName);

                var attempt = 0;
                // Tries up to 99 numbered names. If all exist up to "srv (99).rdp", the loop stops
                // on attempt 100 with that name still selected, and the write below replaces that
                // file.
                while (File.Exists(fileName))
                {
                    attempt++;
                    if (attempt > 99)
                        break;

                    fileName = FileUtils.Combine(FileUtils.GetDirectoryName(fileName), $"{fileNameNoExt} ({attempt}){extension}");
                }

                // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark; the reader
                // in ImportFromRDPFile detects that mark when the file is read back.
                File.WriteAllText(FileManager.GetFullPath(fileName), xml, Encoding.Unicode);
            }
        }
        
        /// <summary>
        /// Writes one entry's RDP text to the given path, replacing any existing file. Unlike the
        /// multi-entry overload it does not resolve sensitive values or passwords first.
        /// </summary>
        public static void ExportToRDPFile(Connection connection, string fileName, OpenConnectionMode openConnectionMode)
        {
            var xml = WriteToRDP(connection, openConnectionMode);
            // Written as UTF-16 with a byte-order mark, the same as the multi-entry overload.
            File.WriteAllText(FileManager.GetFullPath(fileName), xml, Encoding.Unicode);
        }

        /// <summary>
        /// Parses RDP settings from bytes decoded as UTF-8 into an existing entry. Any failure
        /// shows the invalid-session message and returns false.
        /// </summary>
        public static bool ImportFromRDPBytes(Connection connection, byte[] bytes)
        {
            bool returnValue;
            try
            {
                // The bytes are turned into a string and then back into a stream so the
                // StreamReader overload can parse them line by line.
                using (var ms = new StringStream(Encoding.UTF8.GetString(bytes)))
                using (StreamReader reader = new StreamReader(ms))
                {
                    returnValue = ImportFromRDPFile(connection, reader);
                }
            }
            catch
            {
                // Covers decoding or stream failures; parse errors are already caught inside the
                // StreamReader overload.
                UIManager.ShowErrorMessage(MsgResources.InvalidRemoteDesktopSession);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Parses an .rdp file into an existing entry. When the entry has no name yet it gets the
        /// file's name with its extension. Any failure to open or read the file shows the
        /// invalid-session message and returns false.
        /// </summary>
        public static bool ImportFromRDPFile(Connection connection, string fileName)
        {
            bool returnValue;
            try
            {
                // The path is resolved before opening, so relative names follow FileManager's
                // rules.
                FileInfo fileInfo = new FileInfo(FileManager.GetFullPath(fileName));
                using (FileStream fs = fileInfo.OpenRead())
                {
                    // The name is set before parsing, so it stays even when parsing fails.
                    if (string.IsNullOrEmpty(connection.Name))
                    {
                        connection.Name = Path.GetFileName(fileName);
                    }

                    // This StreamReader constructor detects a byte-order mark, so the UTF-16 files
                    // written by ExportToRDPFile are read correctly; files without a mark are read
                    // as UTF-8.
                    using (StreamReader reader = new StreamReader(fs))
                    {
                        returnValue = ImportFromRDPFile(connection, reader);
                    }
                }
            }
            catch
            {
                UIManager.ShowErrorMessage(MsgResources.InvalidRemoteDesktopSession);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Parses "name:type:value" lines into the entry's fields. The if/else chain stops at the
        /// first match, so earlier tests shadow later ones; for example, the Cookie form of
        /// loadbalanceinfo must come before the plain loadbalanceinfo test. Unknown lines are
        /// ignored. Width and height are turned into a ScreenSize preset after the last line unless
        /// fullscreen was seen.
        /// </summary>
        public static bool ImportFromRDPFile(Connection connection, StreamReader reader)
        {
            bool returnValue;

            try
            {
                bool loadScreenSizes = true;
                int height = 0;
                int width = 0;

                string line;

                // Reads until ReadLine returns null at end of stream; blank lines simply match no
                // branch.
                while ((line = reader.ReadLine()) != null)
                {
                    // lower holds the line unchanged, so every test up to the loadbalanceinfo
                    // Cookie test is case-sensitive. Only the branches that call ToLower match
                    // regardless of case.
                    string lower = line;
                    if (lower.Equals("screen mode id:i:2"))
                    {
                        // Fullscreen turns off size collection, so size lines after it are not
                        // parsed and the mapping after the loop is skipped.
                        connection.ScreenSize = ScreenSize.Fullscreen;
                        loadScreenSizes = false;
                    }
                    else if (lower.StartsWith("desktopwidth:i:") & loadScreenSizes)
                    {
                        // 15 is the length of "desktopwidth:i:", so "desktopwidth:i:1280" yields
                        // "1280". A non-numeric value leaves width at 0, which maps to
                        // ScreenSize.Windows.
                        Int32.TryParse((lower.Substring(15)), out width);
                    }
                    else if (lower.StartsWith("desktopheight:i:") & loadScreenSizes)
                    {
                        // 16 is the length of "desktopheight:i:".
                        Int32.TryParse((lower.Substring(16)), out height);
                    }
                    else if (lower.StartsWith("server port:i:"))
                    {
                        int port;
                        // 14 is the length of "server port:i:"; the port is left unchanged when
                        // the value does not parse.
                        if (Int32.TryParse((lower.Substring(14)), out port))
                        {
                            connection.HostPort = port;
                        }
                    }
                    else if (lower.StartsWith("full address:s:"))
                    {
                        // 15 is the length of "full address:s:". The remainder is stored as Url
                        // exactly as written.
                        connection.Url = lower.Substring(15);
                    }
                    else if (lower.Equals("redirectdrives:i:1"))
                    {
                        // Both "redirectdrives:i:1" and "drivestoredirect:s:*" turn drive
                        // redirection on, so files in either the older or the newer form set the
                        // same flag.
                        connection.UsesHardDrives = true;
                    }
                    else if (lower.Equals("drivestoredirect:s:*"))
                    {
                        connection.UsesHardDrives = true;
                    }
                    else if (lower.Equals("devicestoredirect:s:*"))
                    {
                        connection.UsesDevices = true;
                    }
                    else if (lower.Equals("redirectdrives:i:0"))
                    {
                        connection.UsesHardDrives = false;
                    }
                    else if (lower.Equals("redirectprinters:i:1"))
                    {
                        connection.UsesPrinters = true;
                    }
                    else if (lower.Equals("redirectprinters:i:0"))
                    {
                        connection.UsesPrinters = false;
                    }
                    else if (lower.StartsWith("usbdevicestoredirect:s:"))
                    {
                        // Turns camera redirection on only when WmiManager finds a camera ID in
                        // the listed USB devices; other USB devices do not change any field.
                        if (WmiManager.ContainsCameraID(line.Substring("usbdevicestoredirect:s:".Length)))
                        {
                            connection.RDP.RedirectCameras = true;
                        }
                    }
                    else if (lower.StartsWith("camerastoredirect:s:"))
                    {
                        connection.RDP.RedirectCameras = true;
                    }
                    else if (lower.StartsWith("username:s:"))
                    {
                        // The prefix is tested on lower but the value is cut from line; the two
                        // are identical, so the user name is taken as written, including any
                        // spaces.
                        connection.RDP.UserName = line.Substring("username:s:".Length);
                    }
                    else if (lower.StartsWith("domain:s:"))
                    {
                        connection.RDP.Domain = line.Substring("domain:s:".Length);
                    }
                    else if (lower.Equals("connect to console:i:1"))
                    {
                        connection.Console = true;
                    }
                    else if (lower.Equals("connect to console:i:0"))
                    {
                        connection.Console = false;
                    }
                    else if (lower.Equals("administrative session:i:1"))
                    {
                        connection.Console = true;
                    }
                    else if (lower.Equals("administrative session:i:0"))
                    {
                        connection.Console = false;
                    }
                    else if (lower.Equals("compression:i:0"))
                    {
                        connection.RDP.Compression = false;
                    }
                    else if (lower.Equals("compression:i:1"))
                    {
                        connection.RDP.Compression = true;
                    }
                    else if (lower.Equals("disable wallpaper:i:1"))
                    {
                        connection.DisableWallpaper = true;
                    }
                    else if (lower.Equals("disable wallpaper:i:0"))
                    {
                        connection.DisableWallpaper = false;
                    }
                    else if (lower.Equals("disable full window drag:i:1"))
                    {
                        connection.DisableFullWindowDrag = true;
                    }
                    else if (lower.Equals("disable full window drag:i:0"))
                    {
                        connection.DisableFullWindowDrag = false;
                    }
                    else if (lower.Equals("disable menu anims:i:1"))
                    {
                        connection.DisableMenuAnims = true;
                    }
                    else if (lower.Equals("disable menu anims:i:0"))
                    {
                        connection.DisableMenuAnims = false;
                    }
                    else if (lower.Equals("disable themes:i:1"))
                    {
                        connection.DisableThemes = true;
                    }
                    else if (lower.Equals("disable themes:i:0"))
                    {
                        connection.DisableThemes = false;
                    }
                    else if (lower.Equals("bitmapcachepersistenable:i:1"))
                    {
                        // The file stores the positive setting while the entry stores a disable
                        // flag, so 1 clears DisableBitmapCache and 0 sets it.
                        connection.DisableBitmapCache = false;
                    }
                    else if (lower.Equals("bitmapcachepersistenable:i:0"))
                    {
                        connection.DisableBitmapCache = true;
                    }
                    else if (lower.Equals("prompt for credentials:i:1"))
                    {
                        connection.PromptCredentials = true;
                    }
                    else if (lower.Equals("prompt for credentials:i:0"))
                    {
                        connection.PromptCredentials = false;
                    }
                    else if (lower.Equals("networkautodetect:i:1"))
                    {
                        connection.RDP.NetworkAutoDetect = true;
                    }
                    else if (lower.Equals("networkautodetect:i:0"))
                    {
                        connection.RDP.NetworkAutoDetect = false;
                    }
                    else if (lower.Equals("enablecredsspsupport:i:1"))
                    {
                        connection.RDP.NetworkLevelAuthentication = true;
                    }
                    else if (lower.Equals("enablecredsspsupport:i:0"))
                    {
                        connection.RDP.NetworkLevelAuthentication = false;
                    }
                    else if (lower.StartsWith("allow desktop composition:i:1"))
                    {
                        connection.DesktopComposition = true;
                    }
                    else if (lower.StartsWith("allow desktop composition:i:0"))
                    {
                        connection.DesktopComposition = false;
                    }
                    else if (lower.StartsWith("prompt for credentials on client:i:1"))
                    {
                        connection.RDP.PromptForCredsOnClient = true;
                    }
                    else if (lower.StartsWith("disable cursor setting:i:1"))
                    {
                        connection.DisableCursorSetting = true;
                    }
                    else if (lower.StartsWith("disable cursor setting:i:0"))
                    {
                        connection.DisableCursorSetting = false;
                    }
                    else if (lower.StartsWith("allow font smoothing:i:0"))
                    {
                        connection.FontSmoothing = false;
                    }
                    else if (lower.StartsWith("allow font smoothing:i:1"))
                    {
                        connection.FontSmoothing = true;
                    }
                    else if (lower.StartsWith("autoreconnection enabled:i:0"))
                    {
                        connection.AutoReconnection = false;
                    }
                    else if (lower.StartsWith("autoreconnection enabled:i:1"))
                    {
                        connection.AutoReconnection = true;
                    }
                    else if (lower.StartsWith("redirectclipboard:i:0"))
                    {
                        connection.UsesClipboard = false;
                    }
                    else if (lower.StartsWith("redirectclipboard:i:1"))
                    {
                        connection.UsesClipboard = true;
                    }
                    else if (lower.StartsWith("redirectsmartcards:i:0"))
                    {
                        connection.UsesSmartDevices = false;
                    }
                    else if (lower.StartsWith("redirectsmartcards:i:1"))
                    {
                        connection.UsesSmartDevices = true;
                    }
                    else if (lower.StartsWith("redirectcomports:i:0"))
                    {
                        connection.UsesSerialPorts = false;
                    }
                    else if (lower.StartsWith("redirectcomports:i:1"))
                    {
                        connection.UsesSerialPorts = true;
                    }
                    else if (lower.StartsWith("session bpp:i:8"))
                    {
                        // Prefix tests: "session bpp:i:8" also matches a longer value that starts
                        // with 8, and the first matching depth in the order 8, 15, 16, 24, 32
                        // wins.
                        connection.ScreenColor = ScreenColor.Color8;
                    }
                    else if (lower.StartsWith("session bpp:i:15"))
                    {
                        connection.ScreenColor = ScreenColor.Color15;
                    }
                    else if (lower.StartsWith("session bpp:i:16"))
                    {
                        connection.ScreenColor = ScreenColor.Color16;
                    }
                    else if (lower.StartsWith("session bpp:i:24"))
                    {
                        connection.ScreenColor = ScreenColor.Color24;
                    }
                    else if (lower.StartsWith("session bpp:i:32"))
                    {
                        connection.ScreenColor = ScreenColor.Color32;
                    }
                    else if (lower.StartsWith("audiomode:i:0"))
                    {
                        connection.SoundHook = SoundHook.Unload;
                    }
                    else if (lower.StartsWith("audiomode:i:1"))
                    {
                        connection.SoundHook = SoundHook.LocalToRemote;
                    }
                    else if (lower.StartsWith("audiomode:i:2"))
                    {
                        connection.SoundHook = SoundHook.Playback;
                    }
                    else if (lower.StartsWith("audioqualitymode:i:0"))
                    {
                        connection.RDP.AudioQualityMode = RDPAudioQualityMode.Dynamic;
                    }
                    else if (lower.StartsWith("audioqualitymode:i:1"))
                    {
                        connection.RDP.AudioQualityMode = RDPAudioQualityMode.Medium;
                    }
                    else if (lower.StartsWith("audioqualitymode:i:2"))
                    {
                        connection.RDP.AudioQualityMode = RDPAudioQualityMode.High;
                    }
                    else if (lower.StartsWith("keyboardhook:i:2"))
                    {
                        connection.KeyboardHook = KeyboardHook.OnInFullScreen;
                    }
                    else if (lower.StartsWith("keyboardhook:i:0"))
                    {
                        connection.KeyboardHook = KeyboardHook.Off;
                    }
                    else if (lower.StartsWith("keyboardhook:i:1"))
                    {
                        connection.KeyboardHook = KeyboardHook.OnInWindow;
                    }
                    else if (lower.StartsWith("authentication level:i:0"))
                    {
                        connection.AuthentificationLevel = AuthentificationLevel.HandleServerAuthenticationErrorsTheConnectionSucceedsNoWarning;
                    }
                    else if (lower.StartsWith("authentication level:i:1"))
                    {
                        connection.AuthentificationLevel = AuthentificationLevel.WarnIfAuthenticationErrorWarning;
                    }
                    else if (lower.StartsWith("authentication level:i:2"))
                    {
                        connection.AuthentificationLevel = AuthentificationLevel.AlwaysConnectNoMatterTheAuthenticationResult;
                    }
                    else if (lower.StartsWith("BBarPinned:i:0"))
                    {
                        // Matched as written, with the mixed-case name "BBarPinned", which is the
                        // same form WriteToRDP writes.
                        connection.RDP.BarPinned = false;
                    }
                    else if (lower.StartsWith("BBarPinned:i:1"))
                    {
                        connection.RDP.BarPinned = true;
                    }
                    else if (lower.StartsWith("smart sizing:i:1"))
                    {
                        // Only the value 1 is read for smart sizing and dynamic resolution; a 0
                        // line leaves ScreenSizingMode unchanged.
                        connection.RDP.ScreenSizingMode = RDPScreenSizingMode.SmartSizing;
                    }
                    else if (lower.StartsWith("dynamic resolution:i:1"))
                    {
                        connection.RDP.ScreenSizingMode = RDPScreenSizingMode.DynamicResolution;
                    }
                    else if (lower.StartsWith("gatewaycredentialssource:i:0"))
                    {
                        connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.Password;
                    }
                    else if (lower.StartsWith("gatewaycredentialssource:i:1"))
                    {
                        connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.SmartCard;
                    }
                    else if (lower.StartsWith("gatewaycredentialssource:i:4"))
                    {
                        connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.NoPromptSSPSCAPI;
                    }
                    else if (lower.StartsWith("gatewaycredentialssource:i:5"))
                    {
                        connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.AccessToken;
                    }
                    else if (lower.StartsWith("gatewayaccesstoken:s:"))
                    {
                        connection.RDP.GatewayAccessToken = line.Substring("gatewayaccesstoken:s:".Length);
                    }
                    else if (lower.StartsWith("gatewayhostname:s:"))
                    {
                        connection.RDP.GatewayHostname = line.Substring("gatewayhostname:s:".Length);
                    }
                    else if (lower.StartsWith("gatewayprofileusagemethod:i:0"))
                    {
                        connection.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.FromConnection;
                    }
                    else if (lower.StartsWith("gatewayprofileusagemethod:i:1"))
                    {
                        connection.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.ExplicitlyConfigured;
                    }
                    else if (lower.StartsWith("gatewayusagemethod:i:0"))
                    {
                        connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.Never;
                    }
                    else if (lower.StartsWith("gatewayusagemethod:i:1"))
                    {
                        connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.Always;
                    }
                    else if (lower.StartsWith("gatewayusagemethod:i:2"))
                    {
                        connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.DetectedSettings;
                    }
                    else if (lower.StartsWith("gatewayusagemethod:i:3"))
                    {
                        connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.Default;
                    }
                    else if (lower.StartsWith("gatewayusagemethod:i:4"))
                    {
                        connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.Direct;
                    }
                    else if (lower.StartsWith("promptcredentialonce:i:0"))
                    {
                        connection.RDP.PromptCredentialOnce = false;
                    }
                    else if (lower.StartsWith("promptcredentialonce:i:1"))
                    {
                        connection.RDP.PromptCredentialOnce = true;
                    }
                    else if (lower.StartsWith("use multimon:i:0"))
                    {
                        connection.RDP.MultiMonitors = false;
                    }
                    else if (lower.StartsWith("use multimon:i:1"))
                    {
                        connection.RDP.MultiMonitors = true;
                    }
                    else if (lower.StartsWith("audiocapturemode:i:0"))
                    {
                        connection.RDP.AudioCaptureRedirectionMode = false;
                    }
                    else if (lower.StartsWith("audiocapturemode:i:1"))
                    {
                        connection.RDP.AudioCaptureRedirectionMode = true;
                    }
                    else if (lower.StartsWith("videoplaybackmode:i:0"))
                    {
                        connection.RDP.VideoPlaybackMode = RDPVideoPlaybackMode.LowBandWidth;
                    }
                    else if (lower.StartsWith("videoplaybackmode:i:1"))
                    {
                        connection.RDP.VideoPlaybackMode = RDPVideoPlaybackMode.PredictedBandWidth;
                    }
                    else if (lower.StartsWith("connection type:i:0"))
                    {
                        connection.RDP.ConnectionType = RDPNetworkConnectionType.ConnectionTypeUnknown;
                    }
                    else if (lower.StartsWith("connection type:i:1"))
                    {
                        connection.RDP.ConnectionType = RDPNetworkConnectionType.Modem;
                    }
                    else if (lower.StartsWith("connection type:i:2"))
                    {
                        connection.RDP.ConnectionType = RDPNetworkConnectionType.LowSpeedBroadband;
                    }
                    else if (lower.StartsWith("connection type:i:3"))
                    {
                        connection.RDP.ConnectionType = RDPNetworkConnectionType.Satellite;
                    }
                    else if (lower.StartsWith("connection type:i:4"))
                    {
                        connection.RDP.ConnectionType = RDPNetworkConnectionType.HighSpeedBroadband;
                    }
                    else if (lower.StartsWith("connection type:i:5"))
                    {
                        connection.RDP.ConnectionType = RDPNetworkConnectionType.WAN;
                    }
                    else if (lower.StartsWith("connection type:i:6"))
                    {
                        connection.RDP.ConnectionType = RDPNetworkConnectionType.LAN;
                    }
                    else if (lower.ToLower().StartsWith("loadbalanceinfo:s:cookie: mstshash="))
                    {
                        try
                        {
                            // The mixed-case prefix has the same length as the lowercase one
                            // tested above, so the cut is correct whatever the case in the file.
                            // For "loadbalanceinfo:s:Cookie: mstshash=Web#Web_IN_3" the value is
                            // "Web#Web_IN_3".
                            string azureLoadBalanceValue = line.Substring("loadbalanceinfo:s:Cookie: mstshash=".Length);
                            // The role name is the text before the first '#', so "Web#Web_IN_3"
                            // gives "Web". Without a '#', IndexOf returns -1, Substring throws,
                            // and the empty catch drops the line without setting any field.
                            int index = azureLoadBalanceValue.IndexOf('#');
                            string azureRoleName = azureLoadBalanceValue.Substring(0, index);
                            connection.RDP.AzureRoleName = azureRoleName;

                            // The instance number is the text after the last '_': "Web_IN_3" gives
                            // "3", so AzureInstanceID becomes 3. A non-numeric tail leaves the
                            // instance ID unchanged.
                            index = azureLoadBalanceValue.LastIndexOf('_');
                            int azureInstanceID;
                            if (Int32.TryParse(azureLoadBalanceValue.Substring(index + 1, azureLoadBalanceValue.Length - index - 1), out azureInstanceID))
                            {
                                connection.RDP.AzureInstanceID = azureInstanceID;
                            }

                            // Set only when the role name was parsed without an exception. This is
                            // the same format WriteToRDP writes for AzureRoleName, so the entry
                            // reads back in the same form.
                            connection.RDP.RDPType = RDPType.AzureRemoteApp;
                        }
                        catch
                        {
                        }
                    }
                    else if (lower.ToLower().StartsWith("pcb:s:"))
                    {
                        // The value is cut from line, keeping its original case.
                        connection.RDP.PreconnectionBlob = line.Substring("pcb:s:".Length);
                    }
                    else if (lower.ToLower().StartsWith("remoteapplicationprogram:s:"))
                    {
                        // Leading '|' characters are removed, so "||MyApp" is stored as "MyApp";
                        // WriteToRDP adds "||" back for names that do not end in .EXE or .BAT.
                        connection.RDP.RemoteApplicationProgram = GetRemoteAppString(line, "remoteapplicationprogram");
                        if (!string.IsNullOrEmpty(connection.RDP.RemoteApplicationProgram))
                        {
                            connection.RDP.RemoteApp = true;
                        }
                    }
                    else if (lower.ToLower().StartsWith("shell working directory:s:"))
                    {
                        // GetRDPStringValue cuts by the length of the property name plus ":s:", so
                        // the case of the name passed in does not matter, only its length.
                        connection.ShellWorkingDirectory = GetRDPStringValue(line, "shell working directory");
                    }
                    else if (lower.ToLower().StartsWith("remoteapplicationcmdline:s:"))
                    {
                        connection.RDP.RemoteApplicationCmdLine = GetRDPStringValue(line, "remoteapplicationcmdline");
                    }
                    else if (lower.ToLower().StartsWith("loadbalanceinfo:s:"))
                    {
                        connection.RDP.LoadBalanceInfo = GetRDPStringValue(line, "loadbalanceinfo");
                    }
                    else if (lower.ToLower().StartsWith("workspace id:s:"))
                    {
                        connection.RDP.WorkspaceId = GetRDPStringValue(line, "workspace id");
                    }
                    else if (lower.ToLower().StartsWith("alternate full address:s:"))
                    {
                        connection.RDP.AlternateFullAddress = GetRDPStringValue(line, "alternate full address");
                    }
                    else if (lower.ToLower().StartsWith("use redirection server name:i:"))
                    {
                        connection.RDP.UseRedirectionServerName = GetRDPBoolValue(line, "use redirection server name");
                    }
                    else if (lower.ToLower().StartsWith("userspecifiedservername:s:"))
                    {
                        // The mixed-case name passed here only supplies its length, which matches
                        // the lowercase test above.
                        connection.RDP.UserSpecifiedServerName = GetRDPStringValue(line, "UserSpecifiedServerName");
                    }
                    else if (lower.ToLower().StartsWith("bandwidthautodetect:i:"))
                    {
                        connection.RDP.BandWidthAutoDetect = GetRDPBoolValue(line, "bandwidthautodetect");
                    }
                    else if (lower.ToLower().StartsWith("alternate shell:s:"))
                    {
                        connection.AlternateShell = GetRDPStringValue(line, "alternate shell");
                    }
                    else if (lower.ToLower().StartsWith("autoreconnect max retries:i:"))
                    {
                        // GetRDPIntValue uses int.Parse, so a non-numeric retry count throws; the
                        // outer catch then shows the invalid-session message and the method
                        // returns false, with fields parsed before this line kept.
                        connection.RDP.AutoReconnectionAttempts = GetRDPIntValue(line, "autoreconnect max retries");
                    }
                    else if (lower.ToLower().StartsWith("rdgiskdcproxy:i:"))
                    {
                        connection.RDP.RDGIsKDCProxy = GetRDPBoolValue(line, "rdgiskdcproxy");
                    }
                    else if (lower.ToLower().StartsWith("kdcproxyname:s:"))
                    {
                        connection.RDP.KDCProxyName = GetRDPStringValue(line, "kdcproxyname");
                    }
                    else if (lower.ToLower().StartsWith("wvd endpoint pool:s:"))
                    {
                        connection.RDP.HostPoolId = GetRDPStringValue(line, "wvd endpoint pool");
                    }
                    else if (lower.ToLower().StartsWith("resourceprovider:s:"))
                    {
                        connection.RDP.ResourceProvider = GetRDPStringValue(line, "resourceprovider");
                    }
                    else if (lower.ToLower().StartsWith("diagnosticserviceurl:s:"))
                    {
                        connection.RDP.DiagnosticServiceUrl = GetRDPStringValue(line, "diagnosticserviceurl");
                    }
                    else if (lower.ToLower().StartsWith("hubdiscoverygeourl:s:"))
                    {
                        connection.RDP.HubDiscoveryGeoUrl = GetRDPStringValue(line, "hubdiscoverygeourl");
                    }
                    else if (lower.ToLower().StartsWith("armpath:s:"))
                    {
                        connection.RDP.HostPoolArmPath = GetRDPStringValue(line, "armpath");
                    }
                    else if (lower.ToLower().StartsWith("geo:s:"))
                    {
                        connection.RDP.AzureGeography = GetRDPStringValue(line, "geo");
                    }
                }

                // Runs only when no fullscreen line was seen; a file without size lines leaves
                // width at 0 and maps to ScreenSize.Windows.
                if (loadScreenSizes)
                {
                    // Each known width needs its matching height for a preset; for example, 1024
                    // by 768 gives X1024x768, while 1024 by 600 gives ScreenSize.Windows.
                    switch (width)
                    {
                        case 640:
                            {
                                connection.ScreenSize = height == 480 ? ScreenSize.X640x480 : ScreenSize.Windows;
                                break;
                            }
                        case 800:
                            {
                                connection.ScreenSize = height == 600 ? ScreenSize.X800x600 : ScreenSize.Windows;
                                break;
                            }
                        case 1024:
                            {
                                connection.ScreenSize = height == 768 ? ScreenSize.X1024x768 : ScreenSize.Windows;
                                break;
                            }
                        case 1152:
                            {
                                connection.ScreenSize = height == 864 ? ScreenSize.X1280x1024 : ScreenSize.Windows;
                                break;
                            }
                        case 1280:
                            {
                                connection.ScreenSize = height == 1024 ? ScreenSize.X1280x1024 : ScreenSize.Windows;
                                break;
                            }
                        case 1440:
                            {
                                connection.ScreenSize = height == 900 ? ScreenSize.X1440x900 : ScreenSize.Windows;
                                break;
                            }
                        case 1600:
                            {
                                connection.ScreenSize = height == 1200 ? ScreenSize.X1600x1200 : ScreenSize.Windows;
                                break;
                            }
                        case 1680:
                            {
                                connection.ScreenSize = height == 1050 ? ScreenSize.X1680x1050 : ScreenSize.Windows;
                                break;
                            }
                        case 1920:
                            {
                                // 1920 has two presets: height 1200 gives X1920x1200 and height
                                // 1080 gives X1920x1080.
                                if (height == 1200)
                                {
                                    connection.ScreenSize = ScreenSize.X1920x1200;
                                }
                                else if (height == 1080)
                                {
                                    connection.ScreenSize = ScreenSize.X1920x1080;
                                }
                                else
                                {
                                    connection.ScreenSize = ScreenSize.Windows;
                                }
                                break;
                            }
                        default:
                            {
                                // Any width not listed, such as 1366, gives ScreenSize.Windows.
                                connection.ScreenSize = ScreenSize.Windows;
                                break;
                            }
                    }
                }

                // Reaching here means every line was read without an exception; unknown lines do
                // not make the result false.
                returnValue = true;
            }
            catch
            {
                // On failure the entry keeps every field set before the failing line.
                UIManager.ShowErrorMessage(MsgResources.InvalidRemoteDesktopSession);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Maps a parsed width and height to a ScreenSize preset for BuildRDPConnection, with the
        /// same table as the end of the StreamReader overload: an exact pair picks its preset,
        /// anything else gives ScreenSize.Windows.
        /// </summary>
        private static void LoadScreenSizes(Connection connection, int height, int width)
        {
            switch (width)
            {
                case 640:
                    connection.ScreenSize = height == 480 ? ScreenSize.X640x480 : ScreenSize.Windows;
                    break;
                case 800:
                    connection.ScreenSize = height == 600 ? ScreenSize.X800x600 : ScreenSize.Windows;
                    break;
                case 1024:
                    connection.ScreenSize = height == 768 ? ScreenSize.X1024x768 : ScreenSize.Windows;
                    break;
                case 1152:
                    connection.ScreenSize = height == 864 ? ScreenSize.X1280x1024 : ScreenSize.Windows;
                    break;
                case 1280:
                    connection.ScreenSize = height == 1024 ? ScreenSize.X1280x1024 : ScreenSize.Windows;
                    break;
                case 1440:
                    connection.ScreenSize = height == 900 ? ScreenSize.X1440x900 : ScreenSize.Windows;
                    break;
                case 1600:
                    connection.ScreenSize = height == 1200 ? ScreenSize.X1600x1200 : ScreenSize.Windows;
                    break;
                case 1680:
                    connection.ScreenSize = height == 1050 ? ScreenSize.X1680x1050 : ScreenSize.Windows;
                    break;
                case 1920:
                    if (height == 1200)
                    {
                        connection.ScreenSize = ScreenSize.X1920x1200;
                    }
                    else if (height == 1080)
                    {
                        connection.ScreenSize = ScreenSize.X1920x1080;
                    }
                    else
                    {
                        connection.ScreenSize = ScreenSize.Windows;
                    }
                    break;
                default:
                    connection.ScreenSize = ScreenSize.Windows;
                    break;
            }
        }

        /// <summary>
        /// Handles one .rdp line for BuildRDPConnection with the same key table and order as the
        /// StreamReader overload of ImportFromRDPFile. Differences: no usbdevicestoredirect test,
        /// and no try/catch around the whole method, so a non-numeric retry count throws to the
        /// caller.
        /// </summary>
        private static void ParseRDPLine(string line, Connection connection, ref bool loadScreenSizes, ref int height, ref int width)
        {
            // Case-sensitive exact match, as in the StreamReader overload; "Screen Mode Id:i:2"
            // would not turn on fullscreen.
            if (line.Equals("screen mode id:i:2"))
            {
                connection.ScreenSize = ScreenSize.Fullscreen;
                loadScreenSizes = false;
            }
            else if (line.StartsWith("desktopwidth:i:") & loadScreenSizes)
            {
                // Same offsets as the StreamReader overload: 15 for "desktopwidth:i:" and 16 for
                // "desktopheight:i:".
                int.TryParse(line.Substring(15), out width);
            }
            else if (line.StartsWith("desktopheight:i:") & loadScreenSizes)
            {
                int.TryParse(line.Substring(16), out height);
            }
            else if (line.StartsWith("server port:i:"))
            {
                int port;
                if (int.TryParse(line.Substring(14), out port))
                {
                    connection.HostPort = port;
                }
            }
            else if (line.StartsWith("full address:s:"))
            {
                connection.Url = line.Substring(15);
            }
            else if (line.Equals("redirectdrives:i:1"))
            {
                connection.UsesHardDrives = true;
            }
            else if (line.Equals("drivestoredirect:s:*"))
            {
                connection.UsesHardDrives = true;
            }
            else if (line.Equals("devicestoredirect:s:*"))
            {
                connection.UsesDevices = true;
            }
            else if (line.Equals("redirectdrives:i:0"))
            {
                connection.UsesHardDrives = false;
            }
            else if (line.Equals("redirectprinters:i:1"))
            {
                connection.UsesPrinters = true;
            }
            else if (line.Equals("redirectprinters:i:0"))
            {
                connection.UsesPrinters = false;
            }
            else if (line.StartsWith("camerastoredirect:s:"))
            {
                // Any camerastoredirect value, even an empty one, turns camera redirection on.
                connection.RDP.RedirectCameras = true;
            }
            else if (line.StartsWith("username:s:"))
            {
                connection.RDP.UserName = line.Substring("username:s:".Length);
            }
            else if (line.StartsWith("domain:s:"))
            {
                connection.RDP.Domain = line.Substring("domain:s:".Length);
            }
            else if (line.Equals("connect to console:i:1"))
            {
                connection.Console = true;
            }
            else if (line.Equals("connect to console:i:0"))
            {
                connection.Console = false;
            }
            else if (line.Equals("administrative session:i:1"))
            {
                connection.Console = true;
            }
            else if (line.Equals("administrative session:i:0"))
            {
                connection.Console = false;
            }
            else if (line.Equals("compression:i:0"))
            {
                connection.RDP.Compression = false;
            }
            else if (line.Equals("compression:i:1"))
            {
                connection.RDP.Compression = true;
            }
            else if (line.Equals("disable wallpaper:i:1"))
            {
                connection.DisableWallpaper = true;
            }
            else if (line.Equals("disable wallpaper:i:0"))
            {
                connection.DisableWallpaper = false;
            }
            else if (line.Equals("disable full window drag:i:1"))
            {
                connection.DisableFullWindowDrag = true;
            }
            else if (line.Equals("disable full window drag:i:0"))
            {
                connection.DisableFullWindowDrag = false;
            }
            else if (line.Equals("disable menu anims:i:1"))
            {
                connection.DisableMenuAnims = true;
            }
            else if (line.Equals("disable menu anims:i:0"))
            {
                connection.DisableMenuAnims = false;
            }
            else if (line.Equals("disable themes:i:1"))
            {
                connection.DisableThemes = true;
            }
            else if (line.Equals("disable themes:i:0"))
            {
                connection.DisableThemes = false;
            }
            else if (line.Equals("bitmapcachepersistenable:i:1"))
            {
                connection.DisableBitmapCache = false;
            }
            else if (line.Equals("bitmapcachepersistenable:i:0"))
            {
                connection.DisableBitmapCache = true;
            }
            else if (line.Equals("prompt for credentials:i:1"))
            {
                connection.PromptCredentials = true;
            }
            else if (line.Equals("prompt for credentials:i:0"))
            {
                connection.PromptCredentials = false;
            }
            else if (line.Equals("networkautodetect:i:1"))
            {
                connection.RDP.NetworkAutoDetect = true;
            }
            else if (line.Equals("networkautodetect:i:0"))
            {
                connection.RDP.NetworkAutoDetect = false;
            }
            else if (line.Equals("enablecredsspsupport:i:1"))
            {
                connection.RDP.NetworkLevelAuthentication = true;
            }
            else if (line.Equals("enablecredsspsupport:i:0"))
            {
                connection.RDP.NetworkLevelAuthentication = false;
            }
            else if (line.StartsWith("allow desktop composition:i:1"))
            {
                connection.DesktopComposition = true;
            }
            else if (line.StartsWith("allow desktop composition:i:0"))
            {
                connection.DesktopComposition = false;
            }
            else if (line.StartsWith("prompt for credentials on client:i:1"))
            {
                connection.RDP.PromptForCredsOnClient = true;
            }
            else if (line.StartsWith("disable cursor setting:i:1"))
            {
                connection.DisableCursorSetting = true;
            }
            else if (line.StartsWith("disable cursor setting:i:0"))
            {
                connection.DisableCursorSetting = false;
            }
            else if (line.StartsWith("allow font smoothing:i:0"))
            {
                connection.FontSmoothing = false;
            }
            else if (line.StartsWith("allow font smoothing:i:1"))
            {
                connection.FontSmoothing = true;
            }
            else if (line.StartsWith("autoreconnection enabled:i:0"))
            {
                connection.AutoReconnection = false;
            }
            else if (line.StartsWith("autoreconnection enabled:i:1"))
            {
                connection.AutoReconnection = true;
            }
            else if (line.StartsWith("redirectclipboard:i:0"))
            {
                connection.UsesClipboard = false;
            }
            else if (line.StartsWith("redirectclipboard:i:1"))
            {
                connection.UsesClipboard = true;
            }
            else if (line.StartsWith("redirectsmartcards:i:0"))
            {
                connection.UsesSmartDevices = false;
            }
            else if (line.StartsWith("redirectsmartcards:i:1"))
            {
                connection.UsesSmartDevices = true;
            }
            else if (line.StartsWith("redirectcomports:i:0"))
            {
                connection.UsesSerialPorts = false;
            }
            else if (line.StartsWith("redirectcomports:i:1"))
            {
                connection.UsesSerialPorts = true;
            }
            else if (line.StartsWith("session bpp:i:8"))
            {
                connection.ScreenColor = ScreenColor.Color8;
            }
            else if (line.StartsWith("session bpp:i:15"))
            {
                connection.ScreenColor = ScreenColor.Color15;
            }
            else if (line.StartsWith("session bpp:i:16"))
            {
                connection.ScreenColor = ScreenColor.Color16;
            }
            else if (line.StartsWith("session bpp:i:24"))
            {
                connection.ScreenColor = ScreenColor.Color24;
            }
            else if (line.StartsWith("session bpp:i:32"))
            {
                connection.ScreenColor = ScreenColor.Color32;
            }
            else if (line.StartsWith("audiomode:i:0"))
            {
                connection.SoundHook = SoundHook.Unload;
            }
            else if (line.StartsWith("audiomode:i:1"))
            {
                connection.SoundHook = SoundHook.LocalToRemote;
            }
            else if (line.StartsWith("audiomode:i:2"))
            {
                connection.SoundHook = SoundHook.Playback;
            }
            else if (line.StartsWith("audioqualitymode:i:0"))
            {
                connection.RDP.AudioQualityMode = RDPAudioQualityMode.Dynamic;
            }
            else if (line.StartsWith("audioqualitymode:i:1"))
            {
                connection.RDP.AudioQualityMode = RDPAudioQualityMode.Medium;
            }
            else if (line.StartsWith("audioqualitymode:i:2"))
            {
                connection.RDP.AudioQualityMode = RDPAudioQualityMode.High;
            }
            else if (line.StartsWith("keyboardhook:i:2"))
            {
                connection.KeyboardHook = KeyboardHook.OnInFullScreen;
            }
            else if (line.StartsWith("keyboardhook:i:0"))
            {
                connection.KeyboardHook = KeyboardHook.Off;
            }
            else if (line.StartsWith("keyboardhook:i:1"))
            {
                connection.KeyboardHook = KeyboardHook.OnInWindow;
            }
            else if (line.StartsWith("authentication level:i:0"))
            {
                connection.AuthentificationLevel = AuthentificationLevel.HandleServerAuthenticationErrorsTheConnectionSucceedsNoWarning;
            }
            else if (line.StartsWith("authentication level:i:1"))
            {
                connection.AuthentificationLevel = AuthentificationLevel.WarnIfAuthenticationErrorWarning;
            }
            else if (line.StartsWith("authentication level:i:2"))
            {
                connection.AuthentificationLevel = AuthentificationLevel.AlwaysConnectNoMatterTheAuthenticationResult;
            }
            else if (line.StartsWith("BBarPinned:i:0"))
            {
                connection.RDP.BarPinned = false;
            }
            else if (line.StartsWith("BBarPinned:i:1"))
            {
                connection.RDP.BarPinned = true;
            }
            else if (line.StartsWith("smart sizing:i:1"))
            {
                connection.RDP.ScreenSizingMode = RDPScreenSizingMode.SmartSizing;
            }
            else if (line.StartsWith("dynamic resolution:i:1"))
            {
                connection.RDP.ScreenSizingMode = RDPScreenSizingMode.DynamicResolution;
            }
            else if (line.StartsWith("gatewaycredentialssource:i:0"))
            {
                connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.Password;
            }
            else if (line.StartsWith("gatewaycredentialssource:i:1"))
            {
                connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.SmartCard;
            }
            else if (line.StartsWith("gatewaycredentialssource:i:4"))
            {
                connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.NoPromptSSPSCAPI;
            }
            else if (line.StartsWith("gatewaycredentialssource:i:5"))
            {
                connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.AccessToken;
            }
            else if (line.StartsWith("gatewayaccesstoken:s:"))
            {
                connection.RDP.GatewayAccessToken = line.Substring("gatewayaccesstoken:s:".Length);
            }
            else if (line.StartsWith("gatewayhostname:s:"))
            {
                connection.RDP.GatewayHostname = line.Substring("gatewayhostname:s:".Length);
            }
            else if (line.StartsWith("gatewayprofileusagemethod:i:0"))
            {
                connection.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.FromConnection;
            }
            else if (line.StartsWith("gatewayprofileusagemethod:i:1"))
            {
                connection.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.ExplicitlyConfigured;
            }
            else if (line.StartsWith("gatewayusagemethod:i:0"))
            {
                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.Never;
            }
            else if (line.StartsWith("gatewayusagemethod:i:1"))
            {
                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.Always;
            }
            else if (line.StartsWith("gatewayusagemethod:i:2"))
            {
                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.DetectedSettings;
            }
            else if (line.StartsWith("gatewayusagemethod:i:3"))
            {
                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.Default;
            }
            else if (line.StartsWith("gatewayusagemethod:i:4"))
            {
                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.Direct;
            }
            else if (line.StartsWith("promptcredentialonce:i:0"))
            {
                connection.RDP.PromptCredentialOnce = false;
            }
            else if (line.StartsWith("promptcredentialonce:i:1"))
            {
                connection.RDP.PromptCredentialOnce = true;
            }
            else if (line.StartsWith("use multimon:i:0"))
            {
                connection.RDP.MultiMonitors = false;
            }
            else if (line.StartsWith("use multimon:i:1"))
            {
                connection.RDP.MultiMonitors = true;
            }
            else if (line.StartsWith("audiocapturemode:i:0"))
            {
                connection.RDP.AudioCaptureRedirectionMode = false;
            }
            else if (line.StartsWith("audiocapturemode:i:1"))
            {
                connection.RDP.AudioCaptureRedirectionMode = true;
            }
            else if (line.StartsWith("videoplaybackmode:i:0"))
            {
                connection.RDP.VideoPlaybackMode = RDPVideoPlaybackMode.LowBandWidth;
            }
            else if (line.StartsWith("videoplaybackmode:i:1"))
            {
                connection.RDP.VideoPlaybackMode = RDPVideoPlaybackMode.PredictedBandWidth;
            }
            else if (line.StartsWith("connection type:i:0"))
            {
                connection.RDP.ConnectionType = RDPNetworkConnectionType.ConnectionTypeUnknown;
            }
            else if (line.StartsWith("connection type:i:1"))
            {
                connection.RDP.ConnectionType = RDPNetworkConnectionType.Modem;
            }
            else if (line.StartsWith("connection type:i:2"))
            {
                connection.RDP.ConnectionType = RDPNetworkConnectionType.LowSpeedBroadband;
            }
            else if (line.StartsWith("connection type:i:3"))
            {
                connection.RDP.ConnectionType = RDPNetworkConnectionType.Satellite;
            }
            else if (line.StartsWith("connection type:i:4"))
            {
                connection.RDP.ConnectionType = RDPNetworkConnectionType.HighSpeedBroadband;
            }
            else if (line.StartsWith("connection type:i:5"))
            {
                connection.RDP.ConnectionType = RDPNetworkConnectionType.WAN;
            }
            else if (line.StartsWith("connection type:i:6"))
            {
                connection.RDP.ConnectionType = RDPNetworkConnectionType.LAN;
            }
            else if (line.ToLower().StartsWith("loadbalanceinfo:s:cookie: mstshash="))
            {
                try
                {
                    // Same Cookie parsing as the StreamReader overload: role before the first '#',
                    // instance number after the last '_', and the line is dropped silently when
                    // there is no '#'.
                    string azureLoadBalanceValue = line.Substring("loadbalanceinfo:s:Cookie: mstshash=".Length);
                    int index = azureLoadBalanceValue.IndexOf('#');
                    connection.RDP.AzureRoleName = azureLoadBalanceValue.Substring(0, index);

                    index = azureLoadBalanceValue.LastIndexOf('_');
                    int azureInstanceID;
                    if (int.TryParse(azureLoadBalanceValue.Substring(index + 1, azureLoadBalanceValue.Length - index - 1), out azureInstanceID))
                    {
                        connection.RDP.AzureInstanceID = azureInstanceID;
                    }

                    connection.RDP.RDPType = RDPType.AzureRemoteApp;
                }
                catch
                {
                }
            }
            else if (line.ToLower().StartsWith("pcb:s:"))
            {
                connection.RDP.PreconnectionBlob = line.Substring("pcb:s:".Length);
            }
            else if (line.ToLower().StartsWith("remoteapplicationprogram:s:"))
            {
                connection.RDP.RemoteApplicationProgram = GetRemoteAppString(line, "remoteapplicationprogram");
                if (!string.IsNullOrEmpty(connection.RDP.RemoteApplicationProgram))
                {
                    connection.RDP.RemoteApp = true;
                }
            }
            else if (line.ToLower().StartsWith("shell working directory:s:"))
            {
                connection.ShellWorkingDirectory = GetRDPStringValue(line, "shell working directory");
            }
            else if (line.ToLower().StartsWith("remoteapplicationcmdline:s:"))
            {
                connection.RDP.RemoteApplicationCmdLine = GetRDPStringValue(line, "remoteapplicationcmdline");
            }
            else if (line.ToLower().StartsWith("loadbalanceinfo:s:"))
            {
                connection.RDP.LoadBalanceInfo = GetRDPStringValue(line, "loadbalanceinfo");
            }
            else if (line.ToLower().StartsWith("workspace id:s:"))
            {
                connection.RDP.WorkspaceId = GetRDPStringValue(line, "workspace id");
            }
            else if (line.ToLower().StartsWith("alternate full address:s:"))
            {
                connection.RDP.AlternateFullAddress = GetRDPStringValue(line, "alternate full address");
            }
            else if (line.ToLower().StartsWith("use redirection server name:i:"))
            {
                connection.RDP.UseRedirectionServerName = GetRDPBoolValue(line, "use redirection server name");
            }
            else if (line.ToLower().StartsWith("userspecifiedservername:s:"))
            {
                connection.RDP.UserSpecifiedServerName = GetRDPStringValue(line, "UserSpecifiedServerName");
            }
            else if (line.ToLower().StartsWith("bandwidthautodetect:i:"))
            {
                connection.RDP.BandWidthAutoDetect = GetRDPBoolValue(line, "bandwidthautodetect");
            }
            else if (line.ToLower().StartsWith("alternate shell:s:"))
            {
                connection.AlternateShell = GetRDPStringValue(line, "alternate shell");
            }
            else if (line.ToLower().StartsWith("autoreconnect max retries:i:"))
            {
                // int.Parse throws on a non-numeric value; BuildRDPConnection does not catch it.
                connection.RDP.AutoReconnectionAttempts = GetRDPIntValue(line, "autoreconnect max retries");
            }
            else if (line.ToLower().StartsWith("rdgiskdcproxy:i:"))
            {
                connection.RDP.RDGIsKDCProxy = GetRDPBoolValue(line, "rdgiskdcproxy");
            }
            else if (line.ToLower().StartsWith("kdcproxyname:s:"))
            {
                connection.RDP.KDCProxyName = GetRDPStringValue(line, "kdcproxyname");
            }
            else if (line.ToLower().StartsWith("wvd endpoint pool:s:"))
            {
                connection.RDP.HostPoolId = GetRDPStringValue(line, "wvd endpoint pool");
            }
            else if (line.ToLower().StartsWith("resourceprovider:s:"))
            {
                connection.RDP.ResourceProvider = GetRDPStringValue(line, "resourceprovider");
            }
            else if (line.ToLower().StartsWith("diagnosticserviceurl:s:"))
            {
                connection.RDP.DiagnosticServiceUrl = GetRDPStringValue(line, "diagnosticserviceurl");
            }
            else if (line.ToLower().StartsWith("hubdiscoverygeourl:s:"))
            {
                connection.RDP.HubDiscoveryGeoUrl = GetRDPStringValue(line, "hubdiscoverygeourl");
            }
            else if (line.ToLower().StartsWith("armpath:s:"))
            {
                connection.RDP.HostPoolArmPath = GetRDPStringValue(line, "armpath");
            }
            else if (line.ToLower().StartsWith("geo:s:"))
            {
                connection.RDP.AzureGeography = GetRDPStringValue(line, "geo");
            }
        }

        /// <summary>
        /// Builds .rdp text from an entry. Size lines depend on ScreenSize, the rest follows the
        /// entry's settings, the global options and policy, and openConnectionMode. Several keys
        /// are written only when set, so parsing the output back restores those fields while
        /// leaving the others unchanged.
        /// </summary>
        public static string WriteToRDP(Connection connection, OpenConnectionMode openConnectionMode)
        {
            StringBuilder content = new StringBuilder();

            // The destination screen supplies the size for Fullscreen, DesktopSize and
            // UseViewSize.
            var currentScreen = ScreenHelper.GetDestinationScreen(connection.DisplayMonitor);

            // Fullscreen writes mode 2 plus the destination screen's full bounds; reading the file
            // back turns fullscreen on again and ignores those two size lines.
            if (connection.ScreenSize == ScreenSize.Fullscreen)
            {
                content.AppendLine("screen mode id:i:2");
                content.AppendLine("desktopwidth:i:" + currentScreen.Bounds.Width);
                content.AppendLine("desktopheight:i:" + currentScreen.Bounds.Height);
            }
            else if (connection.ScreenSize != ScreenSize.Windows)
            {
                // Every windowed size except ScreenSize.Windows writes mode 1 and explicit
                // dimensions; ScreenSize.Windows writes no screen lines at all.
                content.AppendLine("screen mode id:i:1");

                switch (connection.ScreenSize)
                {
                    // The custom size uses the RDP-specific width and height stored on the entry.
                    case ScreenSize.CustomSize:
                        content.AppendLine("desktopwidth:i:" + connection.RDP.CustomWidth);
                        content.AppendLine("desktopheight:i:" + connection.RDP.CustomHeight);
                        break;
                    case ScreenSize.DesktopSize:
                        content.AppendLine("desktopwidth:i:" + currentScreen.Bounds.Width);
                        content.AppendLine("desktopheight:i:" + currentScreen.Bounds.Height);
                        break;
                    // The view size is the working area, with the caption height subtracted from
                    // the height; for example, a 900-pixel working area and a 30-pixel caption
                    // give 870.
                    case ScreenSize.UseViewSize:
                        content.AppendLine("desktopwidth:i:" + currentScreen.WorkingArea.Width);
                        content.AppendLine("desktopheight:i:" + (currentScreen.WorkingArea.Height - currentScreen.CaptionHeight));
                        break;
                    // The presets use RdpScreenWidth and RdpScreenHeight from the entry.
                    default:
                        if (connection.ScreenSize != ScreenSize.Windows)
                        {
                            content.AppendLine("desktopwidth:i:" + connection.RdpScreenWidth);
                            content.AppendLine("desktopheight:i:" + connection.RdpScreenHeight);
                        }

                        break;
                }
            }

            // The window position line is written unless the DisableRDPWinposstr option is set.
            if (!OptionManager.Options.DisableRDPWinposstr)
            {
                content.AppendLine("winposstr:s:" + RDPManager.GetWinposstr(connection, openConnectionMode));
            }

            // Every call writes the color depth, address, compression, keyboard hook and audio
            // mode lines.
            content.AppendLine("session bpp:i:" + RDPManager.GetColorValue(connection.ScreenColor));
            content.AppendLine("full address:s:" + connection.Url);
            content.AppendLine("compression:i:" + RDPManager.GetBooleanValue(connection.RDP.Compression));
            content.AppendLine("keyboardhook:i:" + RDPManager.GetKeyboardHookValue(connection.KeyboardHook));
            content.AppendLine("audiomode:i:" + RDPManager.GetSoundHookValue(connection.SoundHook));
            // A per-entry AudioQualityModeGlobal value defers to the global AudioQualityMode
            // option.
            content.AppendLine("audioqualitymode:i:" + ((connection.RDP.AudioQualityMode != RDPAudioQualityMode.AudioQualityModeGlobal) ? RDPManager.GetAudioQualityModeValue(connection.RDP.AudioQualityMode) : RDPManager.GetAudioQualityModeValue(OptionManager.Options.AudioQualityMode)));

            // Remote Desktop 6.0 and later get drivestoredirect; older clients get redirectdrives.
            // In both forms, the DisableLocalDriveSharing policy overrides the entry.
            if (RDPManager.IsRemoteDesktop60)
            {
                // RDP 6.0 and higher
                if (connection.UsesHardDrives && !PolicyManager.Policy.DisableLocalDriveSharing)
                {
                    // An empty list, or a first item equal to "True" (true.ToString()), means all
                    // drives and writes "*"; otherwise the listed drives are joined with ";".
                    if (connection.RDP.RedirectedDrives.IsNullOrEmpty() || connection.RDP.RedirectedDrives[0] == true.ToString())
                    {
                        content.AppendLine("drivestoredirect:s:*");
                    }
                    else
                    {
                        content.AppendLine("drivestoredirect:s:" + StringUtils.Concat(connection.RDP.RedirectedDrives, ";"));
                    }
                }
                else
                {
                    // An empty value is written when drives are off or the policy forbids them;
                    // the parser only reacts to "*", so this line reads back as no change.
                    content.AppendLine("drivestoredirect:s:");
                }
            }
            else
            {
                content.AppendLine("redirectdrives:i:" + RDPManager.GetBooleanValue(connection.UsesHardDrives && !PolicyManager.Policy.DisableLocalDriveSharing));
            }

            content.AppendLine("redirectprinters:i:" + RDPManager.GetBooleanValue(connection.UsesPrinters));
            content.AppendLine("redirectcomports:i:" + RDPManager.GetBooleanValue(connection.UsesSerialPorts));

            if (connection.UsesDevices)
            {
                content.AppendLine("devicestoredirect:s:*");
            }

            if (connection.RDP.RedirectCameras)
            {
                // Lists the cameras connected now, joined with ";", followed by a wildcard camera
                // line; the parser turns either line back into RedirectCameras.
                content.AppendLine(string.Format("usbdevicestoredirect:s:{0}", string.Join(";", Daldevel.RemoteManagement.WmiManager.GetConnectedCameras())));
                content.AppendLine("camerastoredirect:s:*");
            }

            content.AppendLine("redirectsmartcards:i:" + RDPManager.GetBooleanValue(connection.UsesSmartDevices));
            content.AppendLine("redirectclipboard:i:" + RDPManager.GetBooleanValue(connection.UsesClipboard));
            // POS device redirection is always written as off.
            content.AppendLine("redirectposdevices:i:0");
            content.AppendLine("displayconnectionbar:i:" + RDPManager.GetBooleanValue(connection.DisplayConnectionBar));

            // Omitted for ConnectionTypeUnknown, so the client uses its own default.
            if (connection.RDP.ConnectionType != RDPNetworkConnectionType.ConnectionTypeUnknown)
            {
                content.AppendLine("connection type:i:" + RDPManager.GetIntValue(connection.RDP.ConnectionType));
            }

            content.AppendLine("autoreconnection enabled:i:" + RDPManager.GetBooleanValue(connection.AutoReconnection));
            // Written only for a positive MaxReconnectAttempts.
            if (connection.RDP.MaxReconnectAttempts > 0)
            {
                content.AppendLine("autoreconnect max retries:i:" + connection.RDP.MaxReconnectAttempts);
            }

            content.AppendLine("networkautodetect:i:" + RDPManager.GetBooleanValue(connection.RDP.NetworkAutoDetect));
            content.AppendLine("authentication level:i:" + RDPManager.GetAuthentificationLevel(connection.AuthentificationLevel));
            content.AppendLine("enablecredsspsupport:i:" + RDPManager.GetBooleanValue(connection.RDP.NetworkLevelAuthentication));
            // The credential prompt is forced on for the two request-password open modes and for
            // RdpPromptCredentials, whatever the entry's PromptCredentials says.
            content.AppendLine("prompt for credentials:i:" + RDPManager.GetBooleanValue(connection.PromptCredentials || openConnectionMode == OpenConnectionMode.OpenConnectionRequestPassword || openConnectionMode == OpenConnectionMode.ConsoleWithRequestPassword || openConnectionMode == OpenConnectionMode.RdpPromptCredentials));

            // The security-layer negotiation line always matches the NetworkLevelAuthentication
            // setting: 1 with it, 0 without.
            if (!connection.RDP.NetworkLevelAuthentication)
            {
                content.AppendLine("negotiate security layer:i:0");
            }
            else
            {
                content.AppendLine("negotiate security layer:i:1");
            }

            // On Mac the plain user name is written with its variables expanded; elsewhere
            // UserNameFull is written as is. The domain always has its variables expanded.
            content.AppendLine("username:s:" + (ApplicationManager.IsMac ? VariableManager.ExpandVariables(connection.RDP.UserName) : connection.RDP.UserNameFull));
            content.AppendLine("domain:s:" + VariableManager.ExpandVariables(connection.RDP.Domain));

            // RemoteApp mode needs both the flag and a program name; with an empty program the
            // regular desktop branch is written.
            if (connection.RDP.RemoteApp && !string.IsNullOrEmpty(connection.RDP.RemoteApplicationProgram))
            {
                content.AppendLine("remoteapplicationmode:i:1");

                var appName = StringUtils.NullToEmpty(connection.RDP.RemoteApplicationProgram);
                // Quotes are removed and the name is uppercased only for the test, so
                // "\"C:\\Tools\\app.exe\"" counts as an executable while the original text is
                // written.
                var appNameUppercase = StringUtils.RemoveQuotes(appName).ToUpper();
                // Executables, batch files and names that already start with "||" are written as
                // given, plus a matching remoteapplicationname line; other names such as "MyApp"
                // get the "||" prefix and no name line.
                if (appNameUppercase.EndsWith(".EXE") || appNameUppercase.EndsWith(".BAT") || appName.StartsWith("||"))
                {
                    content.AppendLine("remoteapplicationprogram:s:" + connection.RDP.RemoteApplicationProgram);
                    content.AppendLine("remoteapplicationname:s:" + connection.RDP.RemoteApplicationProgram);
                }
                else
                {
                    content.AppendLine("remoteapplicationprogram:s:||" + connection.RDP.RemoteApplicationProgram);
                }

                if (!string.IsNullOrEmpty(connection.RDP.RemoteApplicationCmdLine))
                {
                    content.AppendLine("remoteapplicationcmdline:s:" + connection.RDP.RemoteApplicationCmdLine);
                }

                // RemoteApp mode always writes the capability-check line, rdpinit.exe as the
                // alternate shell and an empty working directory, so the entry's own
                // AlternateShell and ShellWorkingDirectory are not written.
                content.AppendLine("disableremoteappcapscheck:i:1");
                content.AppendLine("alternate shell:s:rdpinit.exe");
                content.AppendLine("shell working directory:s:");
            }
            else
            {
                content.AppendLine("remoteapplicationmode:i:0");
                content.AppendLine("alternate shell:s:" + connection.AlternateShell);
                content.AppendLine("shell working directory:s:" + connection.ShellWorkingDirectory);
            }

            content.AppendLine("disable cursor setting:i:" + RDPManager.GetBooleanValue(connection.DisableCursorSetting));

            // Console mode comes from the entry or from the two console open modes.
            bool consoleMode = connection.Console || openConnectionMode == OpenConnectionMode.Console || openConnectionMode == OpenConnectionMode.ConsoleWithRequestPassword;

            // FullScreen and RdpPromptCredentials modes turn console mode off even when the entry
            // asks for it.
            if (openConnectionMode == OpenConnectionMode.FullScreen || openConnectionMode == OpenConnectionMode.RdpPromptCredentials)
            {
                consoleMode = false;
            }
            content.AppendLine("connect to console:i:" + RDPManager.GetBooleanValue(consoleMode));
            content.AppendLine("administrative session:i:" + RDPManager.GetBooleanValue(consoleMode));
            content.AppendLine("disable wallpaper:i:" + RDPManager.GetBooleanValue(connection.DisableWallpaper));
            content.AppendLine("disable full window drag:i:" + RDPManager.GetBooleanValue(connection.DisableFullWindowDrag));
            content.AppendLine("allow desktop composition:i:" + RDPManager.GetBooleanValue(connection.DesktopComposition));
            content.AppendLine("allow font smoothing:i:" + RDPManager.GetBooleanValue(connection.FontSmoothing));
            content.AppendLine("disable menu anims:i:" + RDPManager.GetBooleanValue(connection.DisableMenuAnims));
            content.AppendLine("disable themes:i:" + RDPManager.GetBooleanValue(connection.DisableThemes));
            content.AppendLine("bitmapcachepersistenable:i:" + RDPManager.GetBooleanValue(!connection.DisableBitmapCache));

            content.AppendLine("BBarPinned:i:" + RDPManager.GetBooleanValue(connection.RDP.BarPinned));

            // The source is written as its integer value, and the access token line follows only
            // for 5, the value the parser maps to AccessToken.
            var gatewayCredentialSource = RDPManager.GetIntValue(connection.RDP.GatewayCredentialsSource);

            content.AppendLine("gatewaycredentialssource:i:" + gatewayCredentialSource);

            // gatewayaccesstoken mode (aka AAD Broker/Auth)
            if (gatewayCredentialSource == 5)
            {
                // The token is written as stored.
                content.AppendLine("gatewayaccesstoken:s:" + connection.RDP.GatewayAccessToken);
            }

            content.AppendLine("gatewayhostname:s:" + connection.RDP.GatewayHostname);
            content.AppendLine("gatewayprofileusagemethod:i:" + RDPManager.GetIntValue(connection.RDP.GatewayProfileUsageMethod));
            content.AppendLine("gatewayusagemethod:i:" + RDPManager.GetIntValue(connection.RDP.GatewayUsageMethod));
            content.AppendLine("promptcredentialonce:i:" + RDPManager.GetBooleanValue(connection.RDP.PromptCredentialOnce));
            // && binds tighter than ||, so this is SmartSizing, or UseViewSize, or (SessionGlobal
            // and the global option is SmartSizing). UseViewSize turns on both smart sizing and
            // dynamic resolution.
            content.AppendLine("smart sizing:i:" + RDPManager.GetBooleanValue((connection.RDP.ScreenSizingMode == RDPScreenSizingMode.SmartSizing || connection.ScreenSize == ScreenSize.UseViewSize || connection.RDP.ScreenSizingMode == RDPScreenSizingMode.SessionGlobal && OptionManager.Options.RDPScreenSizingMode == RDPScreenSizingMode.SmartSizing)));
            // Same rule with DynamicResolution in place of SmartSizing.
            content.AppendLine("dynamic resolution:i:" + RDPManager.GetBooleanValue(connection.RDP.ScreenSizingMode == RDPScreenSizingMode.DynamicResolution || connection.ScreenSize == ScreenSize.UseViewSize || connection.RDP.ScreenSizingMode == RDPScreenSizingMode.SessionGlobal && OptionManager.Options.RDPScreenSizingMode == RDPScreenSizingMode.DynamicResolution));

            if (connection.RDP.MultiMonitors)
            {
                content.AppendLine("use multimon:i:1");

                if (!string.IsNullOrWhiteSpace(connection.RDP.SelectedMonitors))
                {
                    // Pulls every run of digits out of the stored monitor text; for example,
                    // "Monitor 1, Monitor 3" gives "1,3".
                    Regex idParser = new Regex("([0-9])+");
                    var matches = idParser.Matches(connection.RDP.SelectedMonitors);
                    // match.Value is the whole digit run, so "10" stays "10" instead of splitting
                    // into its digits.
                    string widnowsTaskBarLocation = string.Join(",", matches.Cast<Match>().Select(match => match.Value).ToArray());
                    content.AppendLine($"selectedmonitors:s:{widnowsTaskBarLocation}");
                }
            }

            content.AppendLine("videoplaybackmode:i:" + RDPManager.GetIntValue(connection.RDP.VideoPlaybackMode));
            content.AppendLine("audiocapturemode:i:" + RDPManager.GetBooleanValue(connection.RDP.AudioCaptureRedirectionMode));

            if (!string.IsNullOrEmpty(connection.RDP.AlternateFullAddress))
            {
                content.AppendLine("alternate full address:s:" + connection.RDP.AlternateFullAddress);
            }

            // Written only when the setting is true, so the value written is always 1.
            if (connection.RDP.UseRedirectionServerName)
            {
                content.AppendLine("use redirection server name:i:" + RDPManager.GetBooleanValue(connection.RDP.UseRedirectionServerName));
            }

            if (!string.IsNullOrEmpty(connection.RDP.UserSpecifiedServerName))
            {
                content.AppendLine("UserSpecifiedServerName:s:" + connection.RDP.UserSpecifiedServerName);
            }

            if (!string.IsNullOrEmpty(connection.RDP.WorkspaceId))
            {
                content.AppendLine("workspace id:s:" + connection.RDP.WorkspaceId);
            }

            content.AppendLine("bandwidthautodetect:i:" + RDPManager.GetBooleanValue(connection.RDP.BandWidthAutoDetect));

            // A role name takes precedence over LoadBalanceInfo, and only one of the two lines is
            // written.
            if (!string.IsNullOrEmpty(connection.RDP.AzureRoleName))
            {
                // For role "Web" and instance 3 this writes "LoadBalanceInfo:s:Cookie:
                // mstshash=Web#Web_IN_3"; the parser lowercases the line for the test and recovers
                // both values.
                content.AppendLine(string.Format("LoadBalanceInfo:s:Cookie: mstshash={0}#{0}_IN_{1}", connection.RDP.AzureRoleName, connection.RDP.AzureInstanceID));
            }
            else if (!string.IsNullOrEmpty(connection.RDP.LoadBalanceInfo))
            {
                content.AppendLine("loadbalanceinfo:s:" + connection.RDP.LoadBalanceInfo);
            }

            if (!string.IsNullOrEmpty(connection.RDP.PreconnectionBlob))
            {
                content.AppendLine("pcb:s:" + connection.RDP.PreconnectionBlob);
            }

            if (connection.RDP.PromptForCredsOnClient)
            {
                content.AppendLine("prompt for credentials on client:i:1");
            }

            if (connection.RDP.RDGIsKDCProxy)
            {
                content.AppendLine("rdgiskdcproxy:i:1");
            }

            if (!string.IsNullOrEmpty(connection.RDP.KDCProxyName))
            {
                content.AppendLine("kdcproxyname:s:" + connection.RDP.KDCProxyName);
            }

            if (!string.IsNullOrEmpty(connection.RDP.HostPoolId))
            {
                content.AppendLine($"wvd endpoint pool:s:{connection.RDP.HostPoolId}");
            }

            if (!string.IsNullOrEmpty(connection.RDP.ResourceProvider))
            {
                content.AppendLine($"resourceprovider:s:{connection.RDP.ResourceProvider}");
            }

            if (!string.IsNullOrEmpty(connection.RDP.DiagnosticServiceUrl))
            {
                content.AppendLine($"diagnosticserviceurl:s:{connection.RDP.DiagnosticServiceUrl}");
            }

            if (!string.IsNullOrEmpty(connection.RDP.HubDiscoveryGeoUrl))
            {
                content.AppendLine($"hubdiscoverygeourl:s:{connection.RDP.HubDiscoveryGeoUrl}");
            }

            if (!string.IsNullOrEmpty(connection.RDP.HostPoolArmPath))
            {
                content.AppendLine($"armpath:s:{connection.RDP.HostPoolArmPath}");
            }

            if (!string.IsNullOrEmpty(connection.RDP.AzureGeography))
            {
                content.AppendLine($"geo:s:{connection.RDP.AzureGeography}");
            }

            // Every line, including the last, ends with the platform's newline from AppendLine.
            return content.ToString();
        }

        /// <summary>
        /// Reads an integer flag: true only when the trimmed text after "name:i:" is exactly "1". A
        /// missing value or any other value gives false.
        /// </summary>
        private static bool GetRDPBoolValue(string line, string propertyName)
        {
            // For "bandwidthautodetect" the offset is 19 plus 3, so "bandwidthautodetect:i:1"
            // yields "1".
            var dataIndex = (propertyName + ":i:").Length;
            if (line.Length <= dataIndex)
            {
                return false;
            }

            var stringValue = line.Substring(dataIndex).Trim();
            // "01" or "2" gives false; only the string "1" counts.
            return stringValue == "1";
        }

        /// <summary>
        /// Reads an integer value after "name:i:". A missing value gives 0; a non-numeric value
        /// throws FormatException from int.Parse, which the callers' try/catch or their callers
        /// must handle.
        /// </summary>
        private static int GetRDPIntValue(string line, string propertyName)
        {
            var dataIndex = (propertyName + ":i:").Length;
            if (line.Length <= dataIndex)
            {
                return 0;
            }

            var stringValue = line.Substring(dataIndex).Trim();
            // Surrounding spaces are trimmed first, so "autoreconnect max retries:i: 5 " gives 5.
            return int.Parse(stringValue);
        }

        /// <summary>
        /// Returns the text after "name:s:" untrimmed, or an empty string when nothing follows.
        /// </summary>
        private static string GetRDPStringValue(string line, string propertyName)
        {
            var dataIndex = (propertyName + ":s:").Length;
            if (line.Length > dataIndex)
            {
                return line.Substring(dataIndex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Like GetRDPStringValue but also strips every leading '|', so
        /// "remoteapplicationprogram:s:||Calc" gives "Calc".
        /// </summary>
        private static string GetRemoteAppString(string line, string propertyName)
        {
            var dataIndex = (propertyName + ":s:").Length;
            if (line.Length > dataIndex)
            {
                // TrimStart removes all leading '|' characters, not just a pair.
                return line.Substring(dataIndex).TrimStart('|');
            }

            return string.Empty;
        }

        /// <summary>
        /// Lists the names of existing entries whose Host equals the given IP or computer name,
        /// ignoring case, joined with ", ". Returns an empty string when nothing matches.
        /// </summary>
        public static string ExistList(string computer, string ip)
        {
            List<string> result = new List<string>();
            // Scans every loaded connection, so the cost grows with the number of entries.
            foreach (var c in ConnectionManager.Connections)
            {
                // Only Host is compared; entries whose address sits in another field are not
                // found.
                string h = c.Host;

                // IP Address only
                if (!string.IsNullOrEmpty(ip) && StringUtils.AreCaseInsensitiveEquals(h, ip))
                {
                    result.Add(c.Name);
                }
                // Computer Name
                else if (!string.IsNullOrEmpty(computer) && StringUtils.AreCaseInsensitiveEquals(h, computer))
                {
                    result.Add(c.Name);
                }
            }

            // Returns an empty string instead of null, so callers can test the text directly.
            if (result.Count == 0)
            {
                return string.Empty;
            }

            return string.Join(", ", result.ToArray());
        }

        /// <summary>
        /// Exports entries to a CSV file inside a password-protected zip. The first pass builds the
        /// column list: nine fixed columns, the columns of each descriptor that appears, then
        /// WebUrl. The second pass writes rows by column name. Nothing happens without export
        /// rights, and a missing password shows an error.
        /// </summary>
        public static void ExportConnectionToCsvFile(IEnumerable<Connection> connections, string fileName, string password)
        {
            // Returns without a message when the user lacks export rights.
            if (!SecurityManager.CanExport)
            {
                return;
            }

            if (string.IsNullOrEmpty(password))
            {
                UIManager.ShowErrorMessage(MsgResources.ThePasswordIsRequired);
                return;
            }

            // Rows are added to csv in the second pass; the header is set only after the full
            // column list is known.
            Csv csv = new Csv();

            // Positions 0 to 8 must stay in this order, because AddBaseCSVRow writes to them by
            // index.
            var mappings = new List<string>();
            mappings.Add("ConnectionType");
            mappings.Add("ConnectionSubType");
            mappings.Add("SubMode");
            mappings.Add("Name");
            mappings.Add("Group");
            mappings.Add("Description");
            mappings.Add("Keywords");
            mappings.Add("Expiration");
            mappings.Add("Parent");

            var dataEntryConnectionTypeDescriptors = new Dictionary<DataEntryConnectionTypeDescriptor, string[]>();
            var credentialConnectionTypeDescriptors = new Dictionary<CredentialResolverConnectionTypeDescriptor, string[]>();
            var connectionTypeDescriptors = new Dictionary<ConnectionTypeDescriptor, string[]>();

            // Password manager entries are never exported to CSV; ToList also fixes the sequence
            // so it is not filtered again on each enumeration.
            connections = connections.Where(c => c.ConnectionType != ConnectionType.PSPasswordManager).ToList();

            var allConnections = new List<Connection>();
            // Legacy children are appended right after their parent, so each child gets its own
            // rows.
            connections.ForEach(c =>
            {
                allConnections.Add(c);
                if (c.HasChildrenLegacy)
                {
                    allConnections.AddRange(c.ChildrenSorted);
                }
            });

            connections = allConnections.ToList();
            
            // Passwords and sensitive values are resolved for the parents and children together
            // before any value is read.
            ActionManager.ResolveSensitivesAndPasswords(connections);

            // For each descriptor the longest column list seen is kept; for example, a type seen
            // first with 3 columns and later with 5 keeps the 5. Every name is also added to the
            // mappings once.
            connections.ForEach(c =>
            {
                switch (c.ConnectionType)
                {
                    case ConnectionType.Credential:
                        {
                            // A credential whose type is not found adds no columns; GetCsvRowCount
                            // gives it 0 rows as well.
                            var credentialTypeDescriptor = CredentialTypeManager.Find(c);
                            if (credentialTypeDescriptor == null)
                            {
                                return;
                            }

                            // Columns can depend on the entry itself, which is why the longest
                            // list per descriptor is kept.
                            var columns = credentialTypeDescriptor.GetCsvColumns(c);
                            // The first time a descriptor is seen its list is stored as is, even
                            // when it is null.
                            if (!credentialConnectionTypeDescriptors.Keys.Contains(credentialTypeDescriptor))
                            {
                                credentialConnectionTypeDescriptors.Add(credentialTypeDescriptor, columns);
                            }
                            else if (columns != null && columns.Length > credentialConnectionTypeDescriptors[credentialTypeDescriptor].Length)
                            {
                                credentialConnectionTypeDescriptors[credentialTypeDescriptor] = columns;
                            }

                            // AddColumns ignores a null list and names that are already mapped.
                            AddColumns(columns, mappings);
                            break;
                        }

                    case ConnectionType.DataEntry:
                        // Each data-entry type on the entry contributes its own descriptor
                        // columns.
                        c.DataEntry.ConnectionTypes.ForEach((connectionTypeInfo) =>
                        {
                            var connectionTypeDescriptor = DataEntryConnectionTypeManager.Find(connectionTypeInfo.DataEntryConnectionType, connectionTypeInfo.SubConnectionType);
                            if (connectionTypeDescriptor != null)
                            {
                                var columns = connectionTypeDescriptor.GetCsvColumns(c);
                                if (!dataEntryConnectionTypeDescriptors.Keys.Contains(connectionTypeDescriptor))
                                {
                                    dataEntryConnectionTypeDescriptors.Add(connectionTypeDescriptor, columns);
                                }
                                else if (columns != null && columns.Length > dataEntryConnectionTypeDescriptors[connectionTypeDescriptor].Length)
                                {
                                    dataEntryConnectionTypeDescriptors[connectionTypeDescriptor] = columns;
                                }

                                AddColumns(columns, mappings);
                            }
                        });
                        break;

                    default:
                        // Every other entry type is found by type and subtype; unknown types add
                        // no columns and later fill only the base columns.
                        var connectionTypeDescriptor = ConnectionTypeManager.Find(c.ConnectionType, c.ConnectionSubType);
                        if (connectionTypeDescriptor != null)
                        {
                            var columns = connectionTypeDescriptor.GetCsvColumns(c);
                            if (!connectionTypeDescriptors.Keys.Contains(connectionTypeDescriptor))
                            {
                                connectionTypeDescriptors.Add(connectionTypeDescriptor, columns);
                            }
                            else if (columns != null && columns.Length > connectionTypeDescriptors[connectionTypeDescriptor].Length)
                            {
                                connectionTypeDescriptors[connectionTypeDescriptor] = columns;
                            }
                            AddColumns(columns, mappings);
                        }

                        break;
                }
            });

            // WebUrl is added last so that it is the final position; AddBaseCSVRow writes the
            // protocol URI to Values.Length - 1.
            mappings.Add("WebUrl");

            // Second pass: writes rows once every column is known, so each row is sized to the
            // full header.
            connections.ForEach(c =>
            {
                // 0 rows leaves the entry out completely; credentials may produce several rows.
                var csvRowCount = GetCsvRowCount(c);

                for (int rowCount = 0; rowCount < csvRowCount; rowCount++)
                {
                    // c is replaced with what ApplyVariables returns before each row, so the row
                    // values have variables applied.
                    c = VariableManager.ApplyVariables(false, false, c, 0);
                    // The row is sized to the complete column list, so the last position is
                    // WebUrl.
                    var csvRow = new CsvRow(mappings.Count);

                    // The row is added to csv before its type columns are filled, so an entry
                    // whose descriptor lookup fails still appears with its base columns.
                    AddBaseCSVRow(c, csvRow, csv);

                    switch (c.ConnectionType)
                    {
                        case ConnectionType.Credential:
                            var credentialTypeDescriptor = CredentialTypeManager.Find(c);
                            if (credentialTypeDescriptor == null)
                            {
                                // continue moves on to this entry's next row.
                                continue;
                            }

                            // Passwords are revealed only when revealing is not disabled globally
                            // and the user may reveal this entry's password; otherwise the
                            // descriptor gets false.
                            var passwordVisible = !SecurityManager.RevealPasswordDisabled && SecurityManager.AllowRevealPassword(c, false);
                            var credentialValues = credentialTypeDescriptor.GetCsvValues(c, passwordVisible, rowCount);
                            if (credentialValues == null)
                            {
                                // This return leaves the lambda, so the remaining rows of this
                                // credential are not written; the row already added keeps only
                                // base values.
                                return;
                            }

                            AssignColumnValues(credentialConnectionTypeDescriptors[credentialTypeDescriptor], mappings, credentialValues, csvRow);
                            // continue goes straight to the next row index.
                            continue;

                        case ConnectionType.DataEntry:
                            // Data entries fill every type into the same row.
                            FillCsvExportDataForDataEntry(c, csv, mappings, dataEntryConnectionTypeDescriptors, csvRowCount, csvRow);
                            continue;

                        default:
                            var connectionTypeDescriptor = ConnectionTypeManager.Find(c.ConnectionType, c.ConnectionSubType);
                            if (connectionTypeDescriptor != null)
                            {
                                var visible = !SecurityManager.RevealPasswordDisabled && SecurityManager.AllowRevealPassword(c, false);
                                var values = connectionTypeDescriptor.GetCsvValues(c, visible);
                                if (values == null)
                                {
                                    // Leaves the lambda for this entry; its row stays with base
                                    // values only.
                                    return;
                                }

                                AssignColumnValues(connectionTypeDescriptors[connectionTypeDescriptor], mappings, values, csvRow);
                            }

                            break;
                    }
                }
            });

            // Set after all rows so that it lists every column gathered in the first pass.
            csv.SetHeader(mappings.ToArray());

            var csvFileContent = csv.ToString();
            // The CSV inside the zip is named after the archive: "export.zip" holds "export.csv".
            var csvFileName = Path.ChangeExtension(Path.GetFileName(fileName), ".csv");

            // The zip uses the given password; the UseZipCryptoCompression option picks the
            // archive encryption mode.
            ZipHelper.CreateZipFileFromString(fileName, csvFileName, csvFileContent, password, OptionManager.Options.UseZipCryptoCompression);

            // Every exported entry, children included, gets its own CSV export log entry.
            connections.ForEach(c =>
            {
                LogManager.LogConnectionExported(c, LogConnectionExportedFormat.Csv);
            });
        }

        /// <summary>
        /// Exports entries to a password-protected HTML file. Requires export rights, a non-null
        /// array and a non-empty password. The title given to HtmlExportManager is the file name
        /// without its extension.
        /// </summary>
        public static void ExportConnectionToHtmlFile(Connection[] connections, string fileName, string password, bool includeConnectionPassword = true, bool isIncludeCreationMetadata = true)
        {
            if (!SecurityManager.CanExport || connections == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(password))
            {
                UIManager.ShowErrorMessage(MsgResources.ThePasswordIsRequired);
                return;
            }

            // Resolves sensitive values and passwords before the HTML is built.
            ActionManager.ResolveSensitivesAndPasswords(connections);

            var parameters = new HtmlExportParameters();
            parameters.Password = password.ToSecureString();
            parameters.IncludeConnectionPassword = includeConnectionPassword;
            parameters.EmbedAsset = true;
            parameters.IsIncludeCreationMetadata = isIncludeCreationMetadata;

            // The HTML is built before the file name is checked, so an empty fileName builds the
            // page and then writes nothing.
            var html = HtmlExportManager.Export(connections.ToList(), Path.GetFileNameWithoutExtension(fileName), parameters);
            // Returns without logging when there is no file name.
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // File.WriteAllText without an encoding writes UTF-8 without a byte-order mark.
            File.WriteAllText(fileName, html);

            connections.ForEach(c =>
            {
                LogManager.LogConnectionExported(c, LogConnectionExportedFormat.Html);
            });
        }

        /// <summary>
        /// Exports entries as an HTML page inside a password-protected zip. The page is written to
        /// a temporary file, zipped under the archive's name with an .html extension, and the
        /// temporary file is then deleted.
        /// </summary>
        public static void ExportConnectionToHtmlZipFile(Connection[] connections, string fileName, string password)
        {
            if (!SecurityManager.CanExport || connections == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(password))
            {
                UIManager.ShowErrorMessage(MsgResources.ThePasswordIsRequired);
                return;
            }

            ActionManager.ResolveSensitivesAndPasswords(connections);

            var parameters = new HtmlExportParameters();
            parameters.Password = password.ToSecureString();
            // Passwords may appear in the page itself, unlike ExportConnectionToHtmlFile, which
            // leaves that flag unset.
            parameters.AllowUnencryptedPassword = true;
            parameters.EmbedAsset = true;

            // The full file name is passed as the page title here, whereas the HTML file export
            // passes the name without its extension.
            var html = HtmlExportManager.Export(connections.ToList(), fileName, parameters);
            var htmlFileName = Path.ChangeExtension(Path.GetFileName(fileName), "html");
            // Path.GetTempFileName creates a zero-byte file; it is overwritten with the HTML just
            // below.
            var tempFileName = Path.GetTempFileName();

            try
            {
                // The page is written to disk and then zipped from there, because
                // ZipHelper.CreateZipFileFromFile reads a file.
                File.WriteAllText(tempFileName, html);
                ZipHelper.CreateZipFileFromFile(tempFileName, fileName, htmlFileName, password, OptionManager.Options.UseZipCryptoCompression);
            }
            finally
            {
                // Runs even when zipping throws, so the unencrypted temporary copy is always
                // removed.
                File.Delete(tempFileName);
            }

            connections.ForEach(c =>
            {
                LogManager.LogConnectionExported(c, LogConnectionExportedFormat.Html);
            });
        }

        /// <summary>
        /// Exports entries to an XML document inside a password-protected zip. Each entry becomes
        /// an element named after its ConnectionType, holding type, name, group, expiration,
        /// description and the descriptor's own XML. The text is parsed before saving, so badly
        /// formed output throws before any file is written.
        /// </summary>
        public static void ExportConnectionToXmlFile(Connection[] connections, string fileName, string password)
        {
            if (!SecurityManager.CanExport || connections == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(password))
            {
                UIManager.ShowErrorMessage(MsgResources.ThePasswordIsRequired);
                return;
            }

            // The document is built as text; the declaration here is replaced when the parsed
            // document is saved through the UTF-8 writer.
            var xml = new StringBuilder();
            xml.AppendLine("<?xml version='1.0' encoding='UTF-8'?>");
            xml.AppendLine("<Connections>");

            // Password manager entries are left out; unlike the CSV export, legacy children are
            // not added.
            var exportedConnections = connections.Where(c => c.ConnectionType != ConnectionType.PSPasswordManager).ToArray();
            ActionManager.ResolveSensitivesAndPasswords(exportedConnections);

            exportedConnections.ForEach(c =>
            {
                // c is replaced by the variable-applied entry, so the values written have
                // variables applied.
                c = VariableManager.ApplyVariables(false, false, c, 0);
                // The element name is the enum name of the connection type, for example RDP.
                var nodeName = c.ConnectionType.ToString();
                xml.AppendLine(string.Format("<{0}>", nodeName));
                xml.Append(ExportXmlManager.GetXmlNode("Type", ConnectionTypeManager.GetTypeName(c)));
                xml.Append(ExportXmlManager.GetXmlNode("Name", c.Name));
                // The last argument is passed as true for Group and Url; its meaning is defined by
                // ExportXmlManager.AddXmlNode.
                ExportXmlManager.AddXmlNode(xml, "Group", c.Group, true);

                if (c.MetaInformation.Expiration.HasValue)
                {
                    // The expiration is formatted with the application's date format and not an
                    // XML date type.
                    xml.Append(ExportXmlManager.GetXmlNode("Expiration", c.MetaInformation.Expiration.Value.ToString(FormatManager.GetDateFormat(false))));
                }

                // Other description modes write no Description element.
                switch (c.DescriptionMode)
                {
                    case DescriptionMode.Plain:
                        xml.Append(ExportXmlManager.GetXmlNode("Description", c.Description));
                        break;
                    case DescriptionMode.RTF:
                        var rtfToText = RtfHelper.ToText(c.DescriptionRtf);
                        xml.Append(ExportXmlManager.GetXmlNode("Description", rtfToText));
                        break;
                    case DescriptionMode.Url:
                        xml.Append(ExportXmlManager.GetXmlNode("Description", c.DescriptionUrlFormatted));
                        break;
                }

                // Data entries write their Url and one XML fragment per data-entry type; other
                // entries write one descriptor fragment with password visibility decided per
                // entry.
                if (c.ConnectionType == ConnectionType.DataEntry)
                {
                    ExportXmlManager.AddXmlNode(xml, "Url", c.DataEntry.Url, true);
                    c.DataEntry.ConnectionTypes.ForEach(connectionTypeInfo =>
                    {
                        var dataEntryDescriptor = DataEntryConnectionTypeManager.Find(connectionTypeInfo.DataEntryConnectionType, connectionTypeInfo.SubConnectionType);
                        if (dataEntryDescriptor != null)
                        {
                            xml.AppendLine(dataEntryDescriptor.ExportToXml(c));
                        }
                    });
                }
                else
                {
                    var connectionTypeDescriptor = ConnectionTypeManager.Find(c.ConnectionType, c.ConnectionSubType);
                    if (connectionTypeDescriptor != null)
                    {
                        // Passwords are included only when revealing is not disabled and the user
                        // may reveal this entry's password.
                        var visible = !SecurityManager.RevealPasswordDisabled && SecurityManager.AllowRevealPassword(c, false);
                        xml.AppendLine(connectionTypeDescriptor.ExportToXml(c, visible));
                    }
                }

                xml.AppendLine(string.Format("</{0}>", nodeName));
            });

            xml.AppendLine("</Connections>");

            // LoadXml throws XmlException when a descriptor fragment breaks the document, so
            // nothing is written in that case.
            var document = new XmlDocument();
            document.LoadXml(xml.ToString());

            // The XML file inside the zip is named after the archive: "export.zip" holds
            // "export.xml".
            var xmlFileName = Path.ChangeExtension(Path.GetFileName(fileName), "xml");
            // The zip holds the text as UTF-8, so the declaration says UTF-8.
            using (var writer = new SerializationManager.Utf8StringWriter())
            {
                // Save writes through a UTF-8 StringWriter, so the saved declaration states UTF-8.
                document.Save(writer);
                // The zip takes the serialized text directly; no temporary file is used.
                ZipHelper.CreateZipFileFromString(fileName, xmlFileName, writer.GetStringBuilder().ToString(), password, OptionManager.Options.UseZipCryptoCompression);
            }

            // Logs the entries passed in by the caller.
            connections.ForEach(c =>
            {
                LogManager.LogConnectionExported(c, LogConnectionExportedFormat.Xml);
            });
        }

        /// <summary>
        /// Saves one data source definition to a file that ImportDataSource can read back.
        /// VersionStamp and Yubikey are emptied on the object passed in, not on a copy, so the
        /// caller's instance changes. Returns false for a null source, an empty name or a failed
        /// save.
        /// </summary>
        public static bool ExportDataSource(string fileName, BaseConnectionDataSource dataSource)
        {
            if (dataSource == null || string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            // Cleared before serialization so neither value is written to the file.
            dataSource.VersionStamp = string.Empty;
            dataSource.Yubikey = string.Empty;

            // For an RDMSConnectionDataSource the credential cache is also reset before saving.
            if (dataSource is RDMSConnectionDataSource)
            {
                dataSource.ResetCredentialCache(true);
            }

            // The exporter wraps the source in a list, the same shape ImportDataSource reads back
            // through its DataSources property.
            var dataSourceExporter = new DataSourceExporter();
            dataSourceExporter.DataSourceList.Add(dataSource);

            // Save failures are logged at debug level only; the caller is told through the false
            // return value.
            try
            {
                SerializationManager.SaveObjectToFile(fileName, dataSourceExporter);
                return true;
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
                return false;
            }
        }

        /// <summary>
        /// Writes a host list as CSV. With details, a header and six columns per entry; without,
        /// one host per line with no header. Entries without a host are skipped. A write failure is
        /// logged and shown as an error.
        /// </summary>
        public static void ExportToCsvFile(string fileName, Connection[] connections, bool includeDetails)
        {
            var content = new StringBuilder();

            // The header is written only with details.
            if (includeDetails)
            {
                var header = Csv.WriteCsvItems(new[] { "Host", "Port", "Description", "Display Name", "Group", "Security Group" });
                content.AppendLine(header);
            }

            GroupInfoEntity[] securityGroups = null;
            if (includeDetails)
            {
                // Security group names are loaded once and reused for every row.
                securityGroups = GroupInfoManager.GetAllGroupInfos();
            }

            ActionManager.ResolveSensitivesAndPasswords(connections);

            foreach (var connection in connections)
            {
                // An empty host produces no line.
                if (string.IsNullOrEmpty(connection.Host))
                {
                    continue;
                }

                string line;
                if (includeDetails)
                {
                    // A port of 0 or less is written as an empty field; others use invariant
                    // digits.
                    var port = connection.HostPort > 0 ? connection.HostPort.ToString(CultureInfo.InvariantCulture) : string.Empty;
                    line = Csv.WriteCsvItems(new[]
                    {
                        VariableManager.FormatAddhoc(connection.Host, false, connection, 0),
                        port,
                        VariableManager.FormatAddhoc(connection.Description, false, connection, 0),
                        connection.NameFormatted,
                        connection.Group,
                        SecurityManager.GetSecurityGroupName(connection.SecurityGroup, securityGroups)
                    });
                }
                else
                {
                    // The host is formatted with variables applied and written as a single CSV
                    // field.
                    line = Csv.WriteCsvItem(VariableManager.FormatAddhoc(connection.Host, false, connection, 0), false);
                }

                content.AppendLine(line);
            }

            // File.WriteAllText writes UTF-8 without a byte-order mark and replaces any existing
            // file.
            try
            {
                File.WriteAllText(fileName, content.ToString());
                connections.ForEach(c =>
                {
                    LogManager.LogConnectionExported(c, LogConnectionExportedFormat.Csv);
                });
            }
            catch (Exception e)
            {
                // A write failure does not throw to the caller; the user sees the host-list error
                // message.
                LogManager.LogDebug(e);
                UIManager.ShowErrorMessage(MsgResources.UnableToExportHostList);
            }
        }

        /// <summary>
        /// Serializes entries as RDM text (encrypted when the settings carry a master key) and
        /// writes it to fileName. Nothing is written for empty input, an empty name, or when
        /// preparation returns nothing.
        /// </summary>
        public static void ExportToRDMFile(string fileName, Connection[] connections, ConnectionExportSettings exportSettings)
        {
            // Returns silently; no message is shown for empty input.
            if (connections.IsNullOrEmpty() || connections.Length == 0 || string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // Returns null when PrepareExportToRDMString refuses the input.
            var content = ExportToRDMString(connections, exportSettings, true);
            // An empty or null result means nothing was written.
            if (string.IsNullOrEmpty(content))
            {
                return;
            }

            try
            {
                File.WriteAllText(fileName, content);
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
                UIManager.ShowErrorMessage(MsgResources.UnableToExportHostList);
            }
        }

        /// <summary>
        /// Reads an RDX file for import into vaults. Asks about permissions when the first vault
        /// comes from another database, gives nameless entries their template name, and marks each
        /// entry's ImportSource. Returns an empty array for a missing file, an invalid or cancelled
        /// RDX, or a cancel at the permission prompt.
        /// </summary>
        public static RDMVaultExport[] GetRDMVaultExportsFromFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return Array.Empty<RDMVaultExport>();
            }

            // Stays empty for non-RDX files, so the method returns an empty array after the error
            // message.
            var rdmVaultExports = new RDMVaultExport[0];

            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return Array.Empty<RDMVaultExport>();
            }

            // Only RDX files are accepted; other files show an error and return the empty array.
            if (FileManager.IsRDXFile(fileName))
            {
                // Called without a master key, so encrypted content always prompts the user.
                rdmVaultExports = DeserializeRDXFile(fileName);
                if (rdmVaultExports == null || rdmVaultExports.Length < 1)
                {
                    return Array.Empty<RDMVaultExport>();
                }

                // An XML data source starts with 0, so permissions are stripped without asking;
                // other data sources start with 1 and keep them.
                var dataSourceType = ConnectionManager.DataSource.DataSourceType;
                int skip = dataSourceType == DataSourceType.Xml ? 0 : 1; // 0 remove all, 1 keep perms
                // Only the first vault's DatabaseID is compared with the local DBID, and the
                // prompt is never shown for an XML data source.
                if (!string.IsNullOrEmpty(rdmVaultExports[0].DatabaseID) && rdmVaultExports[0].DatabaseID != DataSourceManager.DBID && dataSourceType != DataSourceType.Xml)
                {
                    // Vaults with no entries count as unrestricted.
                    if (rdmVaultExports.Any(v =>
                    {
                        if (v?.RDMExport?.Connections == null || v.RDMExport.Connections.IsNullOrEmpty())
                        {
                            return false;
                        }

                        return v.RDMExport.Connections.Any(c =>
                        {
                            if (c.Security.ViewOverride == SecurityRoleOverride.Restrict)
                            {
                                return true;
                            }
                            if (c.Security.RoleOverride == SecurityRoleOverride.Restrict && c.Security.Permissions != null)
                            {
                                if (c.Security.Permissions.Any(p => p.Override == SecurityRoleOverride.Restrict))
                                {
                                    return true;
                                }
                            }

                            return false;
                        });
                    }))
                    {
                        // Yes keeps permissions (1), No removes them (0), and any other result
                        // cancels (-1).
                        switch (UIManager.ShowYesNoCancelMessage((Daldevel.Drawing.Image)null,
                            string.Format(MsgResources.TheFileXYouAreImportingIsFromADifferentDatabase, Path.GetFileName(fileName)),
                            MsgResources.KeepConfiguredPermissions,
                            MsgResources.RemovePermissionsFromImportedEntries))
                        {
                            case DialogResult.Yes:
                                skip = 1;
                                break;
                            case DialogResult.No:
                                skip = 0;
                                break;
                            default:
                                skip = -1;
                                break;
                        }
                    }
                }

                // A cancel returns an empty array, not null.
                if (skip == -1)
                {
                    return Array.Empty<RDMVaultExport>();
                }

                // Vault exports without entries are passed through unchanged.
                foreach (var vaultExport in rdmVaultExports)
                {
                    if (vaultExport?.RDMExport?.Connections == null || vaultExport.RDMExport.Connections.Length < 1)
                    {
                        continue;
                    }

                    foreach (var c in vaultExport.RDMExport.Connections)
                    {
                        // Nameless entries take the template name, the same as in the import
                        // loops.
                        if (string.IsNullOrEmpty(c.Name) && !string.IsNullOrEmpty(c.TemplateName))
                        {
                            c.Name = c.TemplateName;
                        }

                        // Permission fields are cleared only when the choice is 0.
                        if (skip == 0)
                        {
                            c.Security.RoleOverride = SecurityRoleOverride.Default;
                            c.Security.Permissions = new ConnectionPermission[0];
                            c.Security.ViewOverride = SecurityRoleOverride.Default;
                            c.Security.ViewRoles = new string[0];
                        }

                        // ImportSource records the file's short name so imported entries can be
                        // traced back to their file.
                        c.ImportSource = Path.GetFileName(fileName);
                    }
                }
            }
            else
            {
                UIManager.ShowErrorMessage(MsgResources.OnlyRDXFileSupported);
            }

            // The vault exports keep their order from the file.
            return rdmVaultExports;
        }

        /// <summary>
        /// Prepares the entries, then serializes them with Protect using the settings' master key,
        /// format and version and the local DBID. Returns null when preparation fails; with a
        /// master key, an encryption failure throws.
        /// </summary>
        public static string ExportToRDMString(Connection[] connections, ConnectionExportSettings connectionExportSettings, bool showWaitProgress = true)
        {
            var connectionList = new List<Connection>();
            var attachmentItems = new List<AttachmentItem>();
            var connectionHandbookPages = new List<ConnectionHandbookPage>();

            if (!PrepareExportToRDMString(connectionList, attachmentItems, connectionHandbookPages, connections, connectionExportSettings))
            {
                return null;
            }

            // Attachments and handbook pages are passed along, but a Version1 export drops them
            // because Protect writes only the bare entry array for that version.
            return Protect(connectionList.ToArray(), connectionExportSettings.MasterKey, connectionExportSettings.ExportSerializationFormat, connectionExportSettings.Version, DataSourceManager.DBID, attachmentItems.ToArray(), connectionHandbookPages.ToArray());
        }

        /// <summary>
        /// Adds the row to the CSV first, then writes the fixed columns at positions 0 to 8, which
        /// follow the order of the fixed names in ExportConnectionToCsvFile, and writes the connect
        /// URI in the last position.
        /// </summary>
        private static void AddBaseCSVRow(Connection c, CsvRow csvRow, Csv csv)
        {
            // Adding before filling means the row is already part of the output even when later
            // filling stops early.
            csv.AddRow(csvRow);
            csvRow.SetValue(0, ConnectionTypeManager.GetTypeName(c));
            csvRow.SetValue(1, c.ConnectionSubType);
            csvRow.SetValue(2, c.SubMode.ToString(CultureInfo.InvariantCulture));
            csvRow.SetValue(3, c.Name);
            csvRow.SetValue(4, c.Group);

            if (!ConnectionDefinitionManager.IsGroupType(c, false) && !ConnectionDefinitionManager.IsCredentialType(c, false))
            {
                // Group and credential entries get no URI; the last position is WebUrl because it
                // is added last to the mappings.
                csvRow.SetValue(csvRow.Values.Length - 1, ProtocolHandlerManager.GenerateUri(c, ProtocolHandlerAction.Connect));
            }

            switch (c.DescriptionMode)
            {
                case DescriptionMode.Plain:
                    // Plain descriptions pass through HtmlUtils.UrlEncode; RTF descriptions are
                    // converted to text and URL descriptions use their formatted form, both
                    // without encoding.
                    csvRow.SetValue(5, HtmlUtils.UrlEncode(c.Description));
                    break;
                case DescriptionMode.RTF:
                    var rtfToText = RtfHelper.ToText(c.DescriptionRtf);
                    csvRow.SetValue(5, rtfToText);
                    break;
                case DescriptionMode.Url:
                    csvRow.SetValue(5, c.DescriptionUrlFormatted);
                    break;
            }

            // Keywords and expiration are written as stored; the expiration uses the application's
            // date format, or an empty field when there is none.
            csvRow.SetValue(6, c.MetaInformation.Keywords);
            csvRow.SetValue(7, c.MetaInformation.Expiration.HasValue ? c.MetaInformation.Expiration.Value.ToString(FormatManager.GetDateFormat(false)) : string.Empty);
            // Parent holds the legacy parent's name, or an empty field for top-level entries.
            csvRow.SetValue(8, c.ParentLegacy != null ? c.ParentLegacy.Name : string.Empty);
        }

        /// <summary>
        /// Appends each new column name in the order first seen. Names already present are reused,
        /// so two descriptors with a column of the same name share one CSV column.
        /// </summary>
        private static void AddColumns(IEnumerable<string> columns, List<string> mappings)
        {
            if (columns != null)
            {
                columns.ForEach((col) => {
                    // Contains scans the list, so building the header costs time in proportion to
                    // the column count per name added.
                    if (!mappings.Contains(col))
                    {
                        mappings.Add(col);
                    }
                });
            }
        }

        /// <summary>
        /// Adds a clone of the entry with the given ID to list unless that ID is already there. An
        /// empty ID or an ID the current data source engine cannot find adds nothing. Credentials
        /// on the clone are cleared when includeCredentials is false.
        /// </summary>
        private static void AddLinkedConnection(string credentialConnectionId, List<Connection> list, bool includeCredentials)
        {
            if (string.IsNullOrEmpty(credentialConnectionId))
            {
                return;
            }

            // Lookup goes through the data source engine, so only entries it can find are added.
            var conn = EngineCurrencyManager.DataSourceEngine.FindConnection(credentialConnectionId);
            // Duplicates are detected by ID, so each linked entry appears once even when several
            // entries point to it.
            if (conn != null && !list.Exists(item => item.ID == conn.ID))
            {
                var linkedConnection = conn.Clone(true);
                list.Add(linkedConnection);
                if (!includeCredentials)
                {
                    ClearCredentials(linkedConnection);
                }
            }
        }

        /// <summary>
        /// Adds the linked entries of one entry, with the same steps as the loop body of
        /// ExportRelatedConnections: five credential links, then the VPN session entry and its own
        /// credential.
        /// </summary>
        private static void AddLinkedConnections(Connection c, List<Connection> list, bool includeCredentials)
        {
            AddLinkedConnection(c.CredentialConnectionID, list, includeCredentials);
            AddLinkedConnection(c.RDP.GatewayCredentialConnectionID, list, includeCredentials);

            AddLinkedConnection(c.DataEntry.CredentialConnectionID, list, includeCredentials);
            AddLinkedConnection(c.Tools.CredentialConnectionID, list, includeCredentials);
            AddLinkedConnection(c.RunAsConnection.CredentialConnectionID, list, includeCredentials);
            
            // Without a VPN session link nothing more is added.
            var connectionID = c.VPN.ExistingSessionID;
            if (string.IsNullOrEmpty(connectionID))
            {
                return;
            }

            var conn = EngineCurrencyManager.DataSourceEngine.FindConnection(connectionID);
            if (conn != null && !list.Exists(item => item.ID == conn.ID))
            {
                var linkedConnection = conn.Clone(true);
                list.Add(linkedConnection);
                if (!includeCredentials)
                {
                    ClearCredentials(linkedConnection);
                }

                // Only the VPN entry's direct credential is followed; links further down are not.
                AddLinkedConnection(conn.CredentialConnectionID, list, includeCredentials);
            }
        }

        /// <summary>
        /// Copies values into a row by column name: values[i] goes to the mapping position of
        /// columns[i]. For example, with columns UserName and Domain at positions 10 and 11 and
        /// values "a" and "b", position 10 gets "a" and 11 gets "b".
        /// </summary>
        private static void AssignColumnValues(string[] columns, List<string> mappings, string[] values, CsvRow csvRow)
        {
            if (columns == null)
            {
                return;
            }

            for (int i = 0; i < columns.Length; i++)
            {
                // IndexOf returns -1 for a name missing from the mappings, and that value is then
                // skipped.
                var index = mappings.IndexOf(columns[i]);
                // A values array shorter than columns leaves the extra columns empty; values
                // beyond the column count are ignored.
                if (index != -1 && values.Length > i)
                {
                    csvRow.SetValue(index, values[i]);
                }
            }
        }

        /// <summary>
        /// Clears stored credentials and password history on the entry and on each of its direct
        /// children; grandchildren are not visited.
        /// </summary>
        private static void ClearCredentials(Connection connection)
        {
            connection.ClearCredential();
            connection.ClearPasswordHistory();

            // Children are cleared in place on the object passed in, so callers pass clones.
            foreach (var child in connection.Children)
            {
                child.ClearCredential();
                child.ClearPasswordHistory();
            }
        }

        /// <summary>
        /// Creates entries that point to RDP or VNC configuration files instead of copying their
        /// settings. Missing files are skipped silently; unsupported types show an error for each
        /// file and are skipped. Empty input gives an empty array, never null.
        /// </summary>
        private static Connection[] GetLinkedConnectionFiles(string[] fileNames, string currentGroup)
        {
            if (fileNames.IsNullOrEmpty())
            {
                return new Connection[0];
            }

            var connections = new List<Connection>();

            foreach (var rawFileName in fileNames)
            {
                // The existence check uses the raw name; the full path is resolved only for the
                // stored file name.
                if (!string.IsNullOrEmpty(rawFileName) && File.Exists(rawFileName))
                {
                    // The entry stores the full path, so the link does not depend on the current
                    // directory later.
                    var fileName = FileManager.GetFullPath(rawFileName);
                    var connection = new Connection
                    {
                        Group = currentGroup,
                        Name = Path.GetFileNameWithoutExtension(fileName),
                    };

                    // RDP entries get the file path and SubMode 1; VNC entries store the path as
                    // their configuration file name.
                    if (FileManager.IsRDPConfigurationFile(fileName))
                    {
                        connection.RDPFileName = fileName;
                        connection.ConnectionType = ConnectionType.RDP;
                        // SubMode is set to 1 only for linked RDP files.
                        connection.SubMode = 1;
                    }
                    else if (FileManager.IsVNCConfigurationFile(fileName))
                    {
                        connection.VNC.ConfigFileName = fileName;
                        connection.ConnectionType = ConnectionType.VNC;
                    }
                    else
                    {
                        // The message is shown once for each unsupported file.
                        UIManager.ShowErrorMessage(MsgResources.OnlyRDPAndVNCFileSupported);
                        continue;
                    }

                    connection.ImportSource = Path.GetFileName(fileName);
                    connections.Add(connection);
                }
            }

            return connections.ToArray();
        }

        /// <summary>
        /// Reads an RDM file's raw text without decrypting it. Returns null for an empty name or an
        /// invalid file (after a message).
        /// </summary>
        private static string GetRDMFileContent(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            fileName = FileManager.GetFullPath(fileName);

            if (!FileUtils.FileIsValid(fileName))
            {
                var filename = Path.GetFileName(fileName);
                UIManager.ShowErrorMessage(string.Format(MsgResources.TheFileXisEmptyOrInvalid, filename));
                return null;
            }

            return FileUtils.ReadAllText(fileName);
        }

        /// <summary>
        /// Fills the three lists with clones of the entries and their attachments and
        /// documentation, following the export settings. Returns false without changing anything
        /// for empty input, a null target list or null settings. A wait indicator is shown for the
        /// whole step and hidden in finally.
        /// </summary>
        private static bool PrepareExportToRDMString(List<Connection> connectionList, List<AttachmentItem> attachmentsItems, List<ConnectionHandbookPage> connectionHandbookPages, Connection[] connections, ConnectionExportSettings connectionExportSettings)
        {
            // attachmentsItems may be null; the attachment and documentation steps below are then
            // skipped.
            if (connections.IsNullOrEmpty() || connections.Length == 0 || connectionList == null || connectionExportSettings == null)
            {
                return false;
            }

            var subConnections = new List<Connection>();
            // Resolves sensitive values and passwords on the source entries before they are
            // cloned, so the clones carry resolved values.
            ActionManager.ResolveSensitivesAndPasswords(connections);

            try
            {
                // The wait indicator is hidden in finally, even when an exception leaves this
                // method.
                UIManager.ShowWaitProgress(MsgResources.Exporting);

                foreach (var connection in connections)
                {
                    // Null entries and IDs already in connectionList are skipped, so an entry
                    // passed twice is exported once.
                    if (connection == null || connectionList.Exists(i => i.ID == connection.ID))
                    {
                        continue;
                    }

                    // The clone is changed below, so the source entries keep their credentials,
                    // groups and permissions.
                    var exportedConnection = connection.Clone(false, true);
                    // The export keeps the source ID, which lets duplicate detection on import
                    // match it with existing entries.
                    exportedConnection.ID = connection.ID;

                    // Security groups are written only when the setting asks for them, by
                    // switching the clone's SerializationMode.
                    if (connectionExportSettings.IncludeSecurityGroups)
                    {
                        exportedConnection.SerializationMode = SerializationMode.WithSecurityGroup;
                    }

                    // Credentials are cleared on the clone and its children.
                    if (!connectionExportSettings.IncludeCredentials)
                    {
                        ClearCredentials(exportedConnection);
                    }

                    // Group holds group paths separated by ';'. Only the path equal to GroupMain
                    // is kept: "A;B\\C" with GroupMain "A" becomes "A". When no path or more than
                    // one path equals GroupMain, Group is left unchanged.
                    if (connectionExportSettings.ExcludeShortcuts && !string.IsNullOrEmpty(connection.Group))
                    {
                        // StringSplitOptions.None keeps empty items, so a trailing ';' adds an
                        // empty path that the removal below drops.
                        var groups = connection.Group.Split(';', StringSplitOptions.None).ToList();
                        // Removes every path that differs from GroupMain.
                        ArrayUtils.Remove(groups, x => !string.Equals(x, connection.GroupMain));
                        if (groups.Count == 1)
                        {
                            exportedConnection.Group = groups[0];
                        }
                    }

                    // Resets role and view overrides and offline access to their defaults and
                    // empties the permission list; the view roles list is left as is.
                    if (connectionExportSettings.RemovePermissions)
                    {
                        exportedConnection.Security.RoleOverride = SecurityRoleOverride.Default;
                        exportedConnection.Security.ViewOverride = SecurityRoleOverride.Default;
                        exportedConnection.Security.AllowOffline = AllowOffline.Default;
                        exportedConnection.Security.Permissions = new ConnectionPermission[0];
                    }

                    connectionList.Add(exportedConnection);

                    // Children are cloned once per ID into subConnections and are not added to
                    // connectionList.
                    foreach (var connectionChild in connection.ChildrenSorted)
                    {
                        if (!subConnections.Exists(i => i.ID == connectionChild.ID))
                        {
                            subConnections.Add(connectionChild.Clone(false, true));
                        }
                    }
                }

                // Linked entries are added to connectionList, so the attachment, documentation and
                // group steps below apply to them too.
                if (connectionExportSettings.IncludeRelated)
                {
                    ExportRelatedConnections(connectionList, subConnections, connectionExportSettings.IncludeCredentials);
                }

                // Walks backwards so RemoveAt does not shift entries that are still to be visited.
                // Group entries are removed and every other entry loses its group path.
                if (connectionExportSettings.RemoveAllGroups)
                {
                    // With 3 entries the indexes visited are 2, 1 and 0.
                    for (int i = connectionList.Count - 1; i >= 0; i--)
                    {
                        if (connectionList[i].ConnectionType == ConnectionType.Group)
                        {
                            connectionList.RemoveAt(i);
                        }
                        else
                        {
                            connectionList[i].Group = string.Empty;
                        }
                    }
                }

                // Attachments are gathered only for entries whose attachments the user can both
                // edit and view.
                if (connectionExportSettings.IncludeAttachments && attachmentsItems != null)
                {
                    foreach (var connection in connectionList)
                    {
                        // Entries failing either attachment right contribute no attachments at
                        // all.
                        if (connection == null || !AttachmentManager.CanAddEditDelete(connection) || !AttachmentManager.CanView(connection))
                        {
                            continue;
                        }

                        var attachments = AttachmentManager.GetAttachments(connection);
                        // Backwards loop again, so RemoveAt leaves unvisited indexes in place.
                        for (int i = attachments.Count - 1; i >= 0; i--)
                        {
                            var attachment = attachments[i];
                            // An attachment is kept when its document exists and the user is an
                            // administrator or the document allows export; its data is then loaded
                            // into AttachmentData.
                            if (attachment?.Document == null || !SecurityManager.IsAdministrator && !attachment.Document.AllowExport)
                            {
                                attachments.RemoveAt(i);
                            }
                            else
                            {
                                attachment.AttachmentData = ConnectionManager.DataSource.Attachment.GetDocument(attachment, false);
                            }
                        }

                        attachmentsItems.AddRange(attachments);

                        // Document entries stored as an attachment or embedded data also export
                        // that embedded attachment, loaded with its data.
                        if (connection.ConnectionType == ConnectionType.Document)
                        {
                            var documentDataMode = connection.Document.DocumentDataMode;
                            if (documentDataMode == DocumentDataMode.Attachment || documentDataMode == DocumentDataMode.Embedded)
                            {
                                // The embedded attachment is looked up by the entry's ID in the
                                // current UI engine, using the entry's embedded data subtype.
                                var embeddedAttachment = AttachmentManager.GetEmbeddedAttachment(EngineCurrencyManager.CurrentUIEngine, connection.ID.ToString(), connection.EmbeddedDataInfo?.SubType, false);
                                if (embeddedAttachment != null)
                                {
                                    embeddedAttachment.AttachmentData = ConnectionManager.DataSource.Attachment.GetDocument(embeddedAttachment, false);
                                    attachmentsItems.Add(embeddedAttachment);
                                }
                            }
                        }
                    }
                }

                // Documentation is exported only when the setting asks for it, the data source
                // supports handbooks, and the attachment list exists.
                if (connectionExportSettings.IncludeDocumentation && HandbookManager.IsSupported && attachmentsItems != null)
                {
                    foreach (var connection in connectionList)
                    {
                        // The user needs both view and edit documentation rights on the entry.
                        if (!SecurityRoleManager.HasAccess(connection, SecurityRoleRight.ViewDocumentation) || !SecurityRoleManager.HasAccess(connection, SecurityRoleRight.EditDocumentation))
                        {
                            continue;
                        }

                        // Every handbook page of the entry is added to the export.
                        var handbookPages = ConnectionManager.DataSource.Handbook.GetHandbookPages(connection);
                        connectionHandbookPages.AddRange(handbookPages);

                        // Private documentation attachments follow the same export rule as regular
                        // ones: administrators get all, others only documents that allow export.
                        var privateAttachments = ConnectionManager.DataSource.Attachment.GetPrivateAttachments(connection, PrivateAttachmentType.Documentation);
                        for (int i = privateAttachments.Count - 1; i >= 0; i--)
                        {
                            var attachment = privateAttachments[i];
                            // The kept attachments are added one at a time, after their data has
                            // been loaded.
                            if (!SecurityManager.IsAdministrator && !attachment.Document.AllowExport)
                            {
                                privateAttachments.RemoveAt(i);
                            }
                            else
                            {
                                attachment.AttachmentData = ConnectionManager.DataSource.Attachment.GetDocument(attachment, false);
                                attachmentsItems.Add(attachment);
                            }
                        }
                    }
                }

                // Logs the entries passed in, not the clones or related entries.
                if (connectionExportSettings.LogExport)
                {
                    connections.ForEach(c =>
                    {
                        LogManager.LogConnectionExported(c, LogConnectionExportedFormat.Unknown);
                    });
                }

                return true;
            }
            finally
            {
                // Runs on every exit, including the early return for a cancelled or failed step.
                UIManager.HideWaitProgress();
            }
        }

        /// <summary>
        /// Sorts files into import and link lists. The first RDP file triggers one question when
        /// forcelinkRDP has no value, and the answer applies to every RDP file after it. VNC files
        /// are always linked, RDM files always imported, and other files are dropped without a
        /// message. Returns false with both outputs null on Cancel.
        /// </summary>
        private static bool SplitImportOrLinkFiles(IEnumerable<string> fileNames, out string[] filesToImport, out string[] filesToLink, bool? forcelinkRDP = null)
        {
            var importList = new List<string>();
            var linkList = new List<string>();
            // A non-null forcelinkRDP skips the question: true links every RDP file and false
            // imports them.
            var linkRDP = forcelinkRDP;

            foreach (var fileName in fileNames)
            {
                if (FileManager.IsRDPConfigurationFile(fileName))
                {
                    // The question is asked at most once, because linkRDP gets a value here.
                    if (!linkRDP.HasValue)
                    {
                        // Any answer other than Cancel or No leaves import as the choice.
                        linkRDP = false;
                        switch (UIManager.ShowYesNoCancelMessage(ImageResources.RibbonImportLarge,
                            MsgResources.LinkRDPOrImportContent,
                            MsgResources.ImportRDPcontent,
                            MsgResources.LinkToRDPfile))
                        {
                            // Both out parameters must be assigned before returning; they are set
                            // to null so callers cannot use partial lists.
                            case DialogResult.Cancel:
                                filesToImport = null;
                                filesToLink = null;
                                return false;
                            // No links RDP files instead of importing their settings.
                            case DialogResult.No:
                                linkRDP = true;
                                break;
                        }
                    }

                    // linkRDP always has a value here, either from the caller or set above.
                    if (linkRDP.Value)
                    {
                        linkList.Add(fileName);
                    }
                    else
                    {
                        importList.Add(fileName);
                    }
                }
                else if (FileManager.IsVNCConfigurationFile(fileName))
                {
                    // VNC files are never imported by content, only linked.
                    linkList.Add(fileName);
                }
                else if (FileManager.IsRDMFile(fileName))
                {
                    // RDM files are imported by content; RDX files are not handled here.
                    importList.Add(fileName);
                }
            }

            // Files of any other type appear in neither list.
            filesToImport = importList.ToArray();
            filesToLink = linkList.ToArray();
            return true;
        }

        /// <summary>
        /// Reads RDP and RDM files into one RDMImport. An RDP file that fails to parse returns null
        /// and aborts; an RDM file that fails to load returns an empty RDMImport, dropping entries
        /// from earlier files too. Missing files are skipped silently and unsupported types show an
        /// error each.
        /// </summary>
        public static RDMImport GetConnectionFiles(string[] fileNames, string currentGroup, string specifiedGroup = null)
        {
            // Empty input gives an empty RDMImport, not null.
            if (fileNames.IsNullOrEmpty())
            {
                return new RDMImport();
            }

            var connections = new List<Connection>();
            var attachmentItems = new List<AttachmentItem>();
            var connectionHandbookPages = new List<ConnectionHandbookPage>();

            var import = new RDMImport();

            foreach (var rawFileName in fileNames)
            {
                if (!string.IsNullOrEmpty(rawFileName) && File.Exists(rawFileName))
                {
                    // The type test uses the raw name; only the stored name uses the full path.
                    if (FileManager.IsRDPConfigurationFile(rawFileName))
                    {
                        var fileName = FileManager.GetFullPath(rawFileName);
                        var connection = new Connection
                        {
                            ConnectionType = ConnectionType.RDP,
                            Group = currentGroup,
                            Name = Path.GetFileNameWithoutExtension(fileName)
                        };

                        // ImportFromRDPFile has already shown the error, so only null is returned.
                        if (!ImportFromRDPFile(connection, fileName))
                        {
                            return null;
                        }

                        connection.ImportSource = Path.GetFileName(fileName);
                        connections.Add(connection);
                    }
                    else if (FileManager.IsRDMFile(rawFileName))
                    {
                        // Decrypts with a prompt when needed; a cancel or invalid file gives null.
                        var export = DeserializeRDMFile(rawFileName);
                        // An unreadable RDM file discards everything collected so far by returning
                        // an empty RDMImport.
                        if (export == null)
                        {
                            return new RDMImport();
                        }

                        var conns = export.Connections;
                        if (!conns.IsNullOrEmpty())
                        {
                            int skip = 1; // 0 remove all, 1 keep perms
                            // The permission question is asked per file, only when the file comes
                            // from another database and holds restricted entries.
                            if (!string.IsNullOrEmpty(export.DatabaseID) && export.DatabaseID != DataSourceManager.DBID)
                            {
                                if (conns.Any(c =>
                                {
                                    if (c.Security.ViewOverride == SecurityRoleOverride.Restrict)
                                    {
                                        return true;
                                    }
                                    if (c.Security.RoleOverride == SecurityRoleOverride.Restrict && c.Security.Permissions != null)
                                    {
                                        if (c.Security.Permissions.Any(p => p.Override == SecurityRoleOverride.Restrict))
                                        {
                                            return true;
                                        }
                                    }

                                    return false;
                                }))
                                {
                                    // Yes strips permissions (0), No keeps them (1), and any other
                                    // answer cancels (-1).
                                    switch (UIService.ShowYesNoCancelMessage(ImageResources.DashboardImportLarge,
                                        MsgResources.TheDataYouArePastingIsFromADifferentDatabase,
                                        MsgResources.RemovePermissionsFromImportedEntries,
                                        MsgResources.KeepConfiguredPermissions))
                                    {
                                        case DialogResult.Yes:
                                            skip = 0;
                                            break;
                                        case DialogResult.No:
                                            skip = 1;
                                            break;
                                        default:
                                            skip = -1;
                                            break;
                                    }
                                }
                            }

                            // A cancel discards all files, including ones already read.
                            if (skip == -1)
                            {
                                return new RDMImport();
                            }

                            foreach (var c in conns)
                            {
                                if (string.IsNullOrEmpty(c.Name) && !string.IsNullOrEmpty(c.TemplateName))
                                {
                                    c.Name = c.TemplateName;
                                }

                                if (!string.IsNullOrEmpty(currentGroup))
                                {
                                    // Uses Group here (the full group value), unlike the import
                                    // loops, which combine with GroupMain.
                                    c.Group = FileUtils.Combine(currentGroup, c.Group);
                                }

                                if (!string.IsNullOrEmpty(specifiedGroup))
                                {
                                    // specifiedGroup wraps the result, so with Group "Web",
                                    // currentGroup "Imp" and specifiedGroup "S" the entry goes
                                    // under S, then Imp, then Web.
                                    c.Group = FileUtils.Combine(specifiedGroup, c.Group);
                                }

                                if (skip == 0)
                                {
                                    c.Security.RoleOverride = SecurityRoleOverride.Default;
                                    c.Security.Permissions = new ConnectionPermission[0];
                                    c.Security.ViewOverride = SecurityRoleOverride.Default;
                                    c.Security.ViewRoles = new string[0];
                                }

                                c.ImportSource = Path.GetFileName(rawFileName);
                            }

                            // Attachments and handbook pages from every RDM file are collected
                            // into one list each.
                            if (export.AttachmentItems.IsNullOrEmpty() == false)
                            {
                                attachmentItems.AddRange(export.AttachmentItems);
                            }

                            if (export.ConnectionHandbookPages.IsNullOrEmpty() == false)
                            {
                                connectionHandbookPages.AddRange(export.ConnectionHandbookPages);
                            }

                            connections.AddRange(conns);
                        }
                    }
                    else
                    {
                        // Shown once for each existing file of another type.
                        UIManager.ShowErrorMessage(MsgResources.OnlyRDPAndRDMFileSupported);
                    }
                }
            }

            import.Connections = connections.ToArray();
            import.AttachmentItems = attachmentItems.ToArray();
            import.ConnectionHandbookPages = connectionHandbookPages.ToArray();

            // The three arrays may be empty but are never null on this path.
            return import;
        }

        /// <summary>
        /// Returns the main window's current group when there is one and the user confirms
        /// importing into it; otherwise null, which makes callers import at the paths stored in the
        /// file.
        /// </summary>
        public static string GetCurrentGroupUserChoice()
        {
            // The question shows the group path on a second line.
            if (!string.IsNullOrEmpty(UIManager.FrmMain.CurrentGroup) && UIManager.ShowConfirmationMessage(MsgResources.DoYouWantToImportTheSessionInTheCurrentGroup + Environment.NewLine + UIManager.FrmMain.CurrentGroup))
            {
                return UIManager.FrmMain.CurrentGroup;
            }

            return null;
        }

        /// <summary>
        /// Encrypts serialized text with the master key and returns Base64 text. An empty key
        /// returns the text unchanged. Version1 uses the key as raw key bytes when it decodes from
        /// Base64 and as a password otherwise; later versions derive a key from the key's UTF-8
        /// bytes. Crypto errors are logged and rethrown.
        /// </summary>
        private static string ProtectWithMasterKey(SecureString masterKey, string plainText, RDMExportVersion version)
        {
            // Cryptographic: key creation from user password and encryption
            // -------------------------------------------------------------
            // password used for key creation is a SecureString, it is converted to byte[]
            // although still not the safest way (since the byte[] could be cached by CLR), is acceptable

            if (masterKey.IsNullOrEmpty())
            {
                // Base64 output contains no spaces and is neither XML nor JSON, which is how
                // Unprotect tells encrypted text from plain text.
                return plainText;
            }

            // The SecureString is turned into an ordinary string here; the comment above covers
            // the trade-off.
            var masterKeyString = StringUtils.FromSecureString(masterKey);

            // Only Version1 tries the Base64 key form; Version2 always derives the key.
            if (version == RDMExportVersion.Version1)
            {
                // A key that is not valid Base64 gives null and falls through to password
                // encryption.
                var key = Cryptography.Utils.DecodeFromBase64(masterKeyString);
                try
                {
                    if (key != null)
                    {
                        return Cryptography.Managed.EncryptWithKeyAsBase64String(plainText, key);
                    }

                    // Used when the master key is not a Base64 key.
                    return Cryptography.Managed.EncryptWithPasswordAsBase64String(plainText, masterKeyString);
                }
                catch (Cryptography.DaldevelCryptoException e)
                {
                    LogManager.LogDebug(e);
                    // throw; rethrows with the original stack, so callers see the crypto exception
                    // itself.
                    throw;
                }
            }

            try
            {
                // The derivation arguments are fixed, so the same master key always yields the
                // same key for decryption.
                var key = Cryptography.Managed.DeriveKey(Encoding.UTF8.GetBytes(masterKeyString), null, 10000, 32);
                return Cryptography.Managed.EncryptWithKeyAsBase64String(plainText, key);
            }
            catch (Cryptography.DaldevelCryptoException e)
            {
                LogManager.LogDebug(e);
                throw;
            }
        }

        /// <summary>
        /// Imports only RDP or RDM content from the given files and saves the first imported entry
        /// as the user's personal credential template. Linked files are ignored. Nothing is saved
        /// when the import is cancelled, fails or produces no entries.
        /// </summary>
        public static void ImportMyPersonalCredentials(string[] fileNames, string currentGroup, bool? forcelinkRDP = null)
        {
            if (!ConnectionManager.IsReady || fileNames == null)
            {
                return;
            }

            // The link list is discarded, so an RDP file the user chooses to link is not used at
            // all.
            if (!SplitImportOrLinkFiles(fileNames, out var filesToImport, out _, forcelinkRDP))
            {
                return;
            }

            // No specifiedGroup is passed, so only currentGroup is prefixed.
            var import = GetConnectionFiles(filesToImport, currentGroup);
            var connections = import?.Connections;
            if (connections == null)
            {
                return;
            }

            if (connections.Length == 0)
            {
                return;
            }

            // Only the first entry becomes the template; any others are dropped, and the success
            // message follows the save.
            TemplateManager.SaveMyPersonalCredentialTypeTemplate(connections[0]);
            UIManager.ShowMessage(MsgResources.ImportSucceed);
        }

        /// <summary>
        /// Serializes an array of entries with SerializationManager; null input gives null.
        /// </summary>
        public static string WriteConnectionsToString(Connection[] connections)
        {
            if (connections != null)
            {
                return SerializationManager.SaveObjectToString(connections);
            }

            return null;
        }

        public static string WriteConnectionToString(Connection connection)
        {
            if (connection != null)
            {
                return SerializationManager.SaveObjectToString(connection);
            }

            return null;
        }

        /// <summary>
        /// Deserializes one entry from serialized text; empty text gives null, invalid text throws
        /// to the caller because nothing is caught here.
        /// </summary>
        public static Connection ReadConnectionFromString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            // The third argument is false, the same as in the other LoadObjectFromString calls
            // here.
            return (Connection)SerializationManager.LoadObjectFromString(str, typeof(Connection), false);
        }

        public static Connection[] ReadConnectionsFromString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            return (Connection[])SerializationManager.LoadObjectFromString(str, typeof(Connection[]), false);
        }

        /// <summary>
        /// Reads an RDM file only as a bare Connection[], the Version1 layout, with no RDMExport
        /// fallback. Returns an empty array for an empty name, a cancelled key or content that does
        /// not load, but null for an empty or invalid file.
        /// </summary>
        public static Connection[] ReadConnectionsFromRDMFile(string fileName, string masterkey = null)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                // An empty name gives an empty array, not null.
                return new Connection[0];
            }

            fileName = FileManager.GetFullPath(fileName);

            if (!FileUtils.FileIsValid(fileName))
            {
                var filename = Path.GetFileName(fileName);
                UIManager.ShowErrorMessage(string.Format(MsgResources.TheFileXisEmptyOrInvalid, filename));
                // The only null return, after showing the invalid-file message; the tunnel and VPN
                // lookups check for it.
                return null;
            }

            var content = FileUtils.ReadAllText(fileName);
            content = Unprotect(content, masterkey);
            if (content == null)
            {
                return new Connection[0];
            }

            try
            {
                // Any load failure is logged, shown, and turned into an empty array.
                return (Connection[])SerializationManager.LoadObjectFromString(content, typeof(Connection[]), false);
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);

                UIManager.ShowErrorMessage(MsgResources.UnableToImportTheDataPleaseMakeSureTheFileIsAValidRDMFile);
                return new Connection[0];
            }
        }

        /// <summary>
        /// Shows a summary after a paste or import: the added count, then one indented line each
        /// for skipped, overwritten and ignored entries when their count is not zero. Nothing is
        /// shown for a null result or a zero NotificationCount.
        /// </summary>
        public static void ShowImportStatus(ImportResult result, ImportMode importMode)
        {
            // A zero NotificationCount means there is nothing to report, so no message box
            // appears.
            if (result == null || result.NotificationCount == 0)
            {
                return;
            }

            var msg = string.Empty;

            switch (importMode)
            {
                case ImportMode.Paste:
                    msg = MsgResources.Pasted;
                    break;
                case ImportMode.Import:
                    msg = MsgResources.Imported;
                    break;
            }

            // Other import modes leave the verb empty in the first line.
            msg = string.Format(MsgResources.XConnectionsWereY, result.AddCount, msg) + Environment.NewLine;
            if (result.SkipCount != 0)
            {
                // Each extra count goes on its own line after \r\n, indented by four spaces.
                msg = string.Format("{0}\r\n    {1}", msg, string.Format(MsgResources.XWereSkipped, result.SkipCount));
            }
            if (result.OverwriteCount != 0)
            {
                msg = string.Format("{0}\r\n    {1}", msg, string.Format(MsgResources.XWereOverwrites, result.OverwriteCount));
            }
            if (result.IgnoreCount != 0)
            {
                msg = string.Format("{0}\r\n    {1}", msg, string.Format(MsgResources.XWereIgnored, result.IgnoreCount));
            }
                
            UIManager.ShowMessage(msg);
        }

        /// <summary>
        /// Returns text that can be deserialized. Empty text, XML, JSON, or text with a space after
        /// the first character is returned unchanged; anything else is decrypted with the master
        /// key, asking the user when none is known. Gives up after four failed attempts and returns
        /// null; a cancel at the prompt also returns null.
        /// </summary>
        public static string Unprotect(string content, string masterKey)
        {
            // Base64 never contains spaces, so a space anywhere past the first character marks the
            // text as plain. IndexOf > 0 ignores a space at position 0.
            if (string.IsNullOrEmpty(content) || SerializationManager.IsXml(content) || JsonImportManager.IsJson(content) || content.IndexOf(" ", StringComparison.Ordinal) > 0)
            {
                return content;
            }
            
            // Four attempts in all. With a wrong key from the caller, the first attempt uses it
            // and the next three prompt the user.
            for (int i = 0; i < 4; i++)
            {
                try
                {
                    // masterKey is null when the caller gave none or after a failed attempt
                    // cleared it.
                    if (masterKey == null)
                    {
                        // The key dialog is run through ThreadManager.Invoke; the lambda writes
                        // the captured masterKey, which is read right after.
                        ThreadManager.Invoke(new Action(() =>
                        {
                            masterKey = GetMasterKey();
                        }));

                        if (masterKey == null)
                        {
                            LogManager.LogDebug("[ImportExportManager.Unprotect] User cancelled the form to specify masterKey so abort getting connections");
                            return null;
                        }
                    }

                    // ImportExportHelper.Unprotect does the decryption and reports success through
                    // Result.
                    var result = ImportExportHelper.Unprotect(content, masterKey);

                    // A failed result is turned into an exception so the catch below treats it the
                    // same as a crypto error.
                    if (result.Result != SaveResult.Success)
                    {
                        throw new System.Exception(MsgResources.CouldNotUnprotectContentUsingMasterKey);
                    }

                    // Returns the decrypted text on the first attempt that succeeds.
                    return result.Data;
                }
                catch (Exception ex)
                {
                    // Clearing the key makes the next attempt prompt again, even when the first
                    // key came from the caller.
                    masterKey = null;
                    LogManager.LogDebug(ex);
                    UIManager.ShowErrorMessage(MsgResources.TheEnteredMasterkeyIsInvalid + "\r\n\r\n" + ex.Message);
                }
            }
            
            // Reached only after four failed attempts; the user has seen an error message for each
            // one.
            return null;
        }
    }
}

/*
 * Prepares connection entries for saving and opening, and filters loaded connection lists by
 * security. A save runs BeforeSaveConnection to set the clear-text password, password history and
 * group normalization, then calls the data source. The save result is turned into an add, edit or
 * all log result and handed to ProcessSaveResult, and private attachments are saved afterwards.
 * Opening helpers check for sessions already open, decide whether to start a VPN, and join a
 * one-time password to the host password. DoSetConnections loads a list into an engine while
 * Connection.IsLoading is true, and FilterSecurity removes groups with inaccessible inherited
 * security before filtering single entries by security group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Core;
using Core.DataSources;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using EmbeddedDataInfo = RemoteDesktopManager.AddOn.EmbeddedDataInfo;
using ExceptionUtils = Daldevel.RemoteDesktopManager.Business.ExceptionUtils;
using Thread = System.Threading.Thread;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ConnectionManager
    {
        /// <summary>
        /// Changes the connection in place before the data source writes it: sets ClearTextPassword
        /// by the data source mode, records password history on the connection and its children
        /// unless the data source links password and entry histories, then normalizes the group.
        /// Returns with no change if either argument is null, so a caller whose FindDataSource
        /// fallback fails gets no preparation.
        /// </summary>
        private static void BeforeSaveConnection(BaseConnectionDataSource connectionDataSource, Connection connection)
        {
            if (connection == null || connectionDataSource == null)
                return;

            // Any mode not listed leaves ClearTextPassword as it was. SelectedConnection resolves
            // the host password with Effective mode, while the history below uses Normal mode.
            switch (connectionDataSource.ClearTextPasswordMode)
            {
                case ClearTextPasswordMode.None:
                    connection.ClearTextPassword = string.Empty;
                    break;
                case ClearTextPasswordMode.SelectedConnection:
                    connection.ClearTextPassword = ConnectionTypeManager.GetHostPassword(connection, CredentialResolveMode.Effective).NullToEmpty();
                    break;
                case ClearTextPasswordMode.SelectedDataSource:
                    connection.ClearTextPassword = (connectionDataSource.GetClearTextPassword(connection)).NullToEmpty();
                    break;
            }

            if (!connectionDataSource.PasswordHistory.ArePasswordAndEntryHistoriesLinked)
            {
                // A segment entry that uses a credential entry takes its history from that
                // credential's password list, not from the host password.
                if (connection.ConnectionType == ConnectionType.Segment && connection.Credentials.CredentialType == CredentialResolverConnectionType.CredentialEntry)
                {
                    connection.MetaInformation.SavePasswordHistory(connection.Credentials.PasswordList);
                }
                else
                {
                    if (connection.MetaInformation.PasswordHistory.Length == 0)
                        connection.MetaInformation.SavePasswordHistory(connection.OldPassword, true); // For 7.9->7,10 migration
                    connection.MetaInformation.SavePasswordHistory(ConnectionTypeManager.GetHostPassword(connection, CredentialResolveMode.Normal));
                }

                // Children always take the host-password path, even when the parent is a segment
                // using a credential entry.
                foreach (var child in connection.Children)
                {
                    if (child.MetaInformation.PasswordHistory.Length == 0)
                        child.MetaInformation.SavePasswordHistory(child.OldPassword, true); // For 7.9->7,10 migration
                    child.MetaInformation.SavePasswordHistory(ConnectionTypeManager.GetHostPassword(child, CredentialResolveMode.Normal));
                }
            }

            // Runs whatever the password mode and history settings were.
            GroupConnectionTypeManager.NormalizeGroup(connection);
        }

        /// <summary>
        /// Returns true to let the open go ahead. It asks the user only when the entry warns if
        /// already opened, the data source log supports it and the application is online. It then
        /// reads open sessions for this ID from the log and builds the confirmation from the first
        /// record only, returning the dialog's answer.
        /// </summary>
        private static bool CheckAlreadyOpened(Connection connection)
        {
            if (connection == null || !connection.Events.WarnIfAlreadyOpened || !DataSource.Log.IsSupported || OfflineManager.IsOffline)
                return true;

            var infos = DataSource.Log.GetOpenedConnectionInfo(connection.ID);
            if (infos == null || infos.Length == 0)
                return true;

            var username = infos[0].Username;
            var localUsername = infos[0].LoggedUserName;
            var connectionUsername = infos[0].ConnectionUsername;
            var machinename = infos[0].MachineName;
            // A missing start time is shown as DateTime.MinValue in the configured format rather
            // than left blank.
            var startDateTime = (infos[0].StartDateTime ?? DateTime.MinValue).ToString(FormatManager.GetDateTimeFormat());
            var prompt = infos[0].Prompt;
            // Display name is "?" without a name; otherwise the name with the main group in
            // parentheses when set, e.g. "Server1 (Prod)".
            var connectionName = "?";
            if (!string.IsNullOrEmpty(connection.Name))
            {
                connectionName = connection.Name;
                if (!string.IsNullOrEmpty(connection.GroupMain))
                {
                    connectionName = connectionName + " (" + connection.GroupMain + ")";
                }
            }

            return UIService.ShowConnectionAlreadyOpenedConfirmation(connection, username, localUsername, connectionUsername, machinename, startDateTime, prompt, connectionName);
        }

        /// <summary>
        /// Returns true when the caller should open the VPN before connecting. An enabled VPN that
        /// is not already opened returns true before the mode is looked at; otherwise the mode
        /// decides. vpnResult is passed by reference to PingForVPN.
        /// </summary>
        private static bool CheckOpenVPN(Connection connection, ref VpnResult vpnResult)
        {
            if (connection == null || connection.VPN.Application == VPNApplication.OpenVPNAccessServer)
                return false;// No need to open the VPN because we use the commandline arguments to switch the user.

            if (connection.VPN.Enabled && !VPNManager.IsOpened(connection))
                return true;

            switch (connection.VPN.Mode)
            {
                case VPNMode.ScriptIsDown:
                    // Opens only when PingForVPN returns false.
                    return !PingForVPN(connection, ref vpnResult);
                case VPNMode.IfBoundToJumpHost:
                {
                    // Counts opened sessions whose entries share this entry's non-empty VPN group
                    // name; any match returns false without a prompt. Example: two open sessions
                    // in group "A" and this entry in "A" gives count 2 and false. If this entry
                    // has no group name the count stays 0 and the user is asked.
                    int count = 0;
                    foreach (var openedConnection in OpenedConnectionManager.OpenedConnections)
                    {
                        var openConnection = EngineCurrencyManager.DataSourceEngine.FindConnection(openedConnection.ConnectionID.ToString());
                        if (openConnection != null && !string.IsNullOrEmpty(openConnection.VPN.VPNGroupName) && !string.IsNullOrEmpty(connection.VPN.VPNGroupName) && openConnection.VPN.VPNGroupName == connection.VPN.VPNGroupName)
                        {
                            count++;
                        }
                    }

                    return count == 0 && UIService.ShowYesNoQuestionMessage(MsgResources.DoYouWantToOpenTheVPN) == DialogResult.Yes;
                }
                case VPNMode.NetworkInterfaceUp:
                    // With no adapter name there is nothing to detect, so no VPN is opened.
                    // Otherwise it opens when no local network interface has exactly that name,
                    // compared case-sensitively.
                    if (string.IsNullOrEmpty(connection.VPN.DetectNetworkAdapterName))
                        return false;

                    return NetworkInterface.GetAllNetworkInterfaces().All(networkInterface => networkInterface.Name != connection.VPN.DetectNetworkAdapterName);
                // Like ScriptIsDown, but a failed check asks the user instead of opening directly.
                case VPNMode.ScriptOrNetworkInterfaceIsDown:
                    if (PingForVPN(connection, ref vpnResult))
                        return false;

                    return UIService.ShowYesNoQuestionMessage(MsgResources.DoYouWantToOpenTheVPN) == DialogResult.Yes;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Runs the VPN check and then sets the connection's VPN mode to None in finally, so the
        /// passed connection is changed even when the check throws.
        /// </summary>
        private static bool CheckOpenVPNJumpHost(Connection connection)
        {
            try
            {
                VpnResult res = null;
                return CheckOpenVPN(connection, ref res);
            }
            finally
            {
                connection.VPN.Mode = VPNMode.None;
            }
        }

        /// <summary>
        /// Offers offline mode at most once per data source: HasVerifiedPromptForOfflineMode is set
        /// before the going-online and offline checks, so later calls return false even if this
        /// call stopped at one of them. Returns true only when the user says yes and OfflineManager
        /// reports offline afterwards, which also sets IsReady.
        /// </summary>
        private static bool CheckPromptForOfflineMode(ConnectionEngine engine)
        {
            var dataSource = engine?.DataSource;
            if (dataSource == null)
                return false;

            LoadDataSourceSettingsFromOfflineIfNotYetLoaded(engine);
            
            if (!dataSource.PromptForOfflineMode)
                return false;

            if (dataSource.HasVerifiedPromptForOfflineMode)
                return false;

            dataSource.HasVerifiedPromptForOfflineMode = true;
            
            if (dataSource.IsGoingOnline)
                return false;

            if (dataSource.IsOffline)
                return false;

            // Needs offline mode to be available for this data source and the offline engine to
            // hold sessions; otherwise no question is asked.
            if (!OfflineManager.OfflineModeAvailable(dataSource) || !dataSource.OfflineEngine.HasSessions)
                return false;

            // The debug stopwatch is paused while the modal question is shown and resumed in
            // finally, even if GoOffline throws.
            DebugStopwatchManager.Suspend();
            try
            {
                var result = UIService.ShowYesNoQuestionMessage(MsgResources.DoYouWantToConnectInOfflineMode);

                if (result == DialogResult.Yes)
                {
                    OfflineManager.GoOffline(engine);
                    if (OfflineManager.IsOffline)
                    {
                        IsReady = true;
                        return true;
                    }
                }
            }
            finally
            {
                DebugStopwatchManager.Resume();
            }

            return false;
        }

        /// <summary>
        /// When the combine mode, with InheritFromSetting resolved through the inherited setting,
        /// is Prepend or Append, resolves the OTP from the unaltered connection, gets a code by
        /// prompt or generation, and joins it to openingConnection.HostPassword. The failures
        /// handled below throw UserCancelConnectionException to stop the open; a failed resolve
        /// with another status returns and leaves the password unchanged.
        /// </summary>
        private static void CombineOTPWithPassword(Connection openingConnection, Connection unalteredConnection)
        {
            //
            //  Extra sanitizing, as this is happening after the prepare for jumphost step.
            //  Prepare might instead alter the openingConnection settings (if we're using a jumphost),
            //  so this must happen again after we prepared connections (and unwrapped them) before it becomes redundant.
            //

            var combineMode = openingConnection.OTP.CombineMode;

            if (combineMode == OTPCombineMode.InheritFromSetting)
            {
                combineMode = OtpHelper.GetInheritedOTPCombineMode(openingConnection);
            }

            if (combineMode != OTPCombineMode.Prepend && combineMode != OTPCombineMode.Append)
                return;

            // The OTP info already resolved on the opening connection is passed as the last
            // argument; on success the new result replaces it.
            if (OtpHelper.TryResolveConnectionOTPInfo(unalteredConnection,
                out OTPInfo resolvedOTP,
                out OTPResultStatus status,
                openingConnection.OTP.ResolvedOTPInfo))
            {
                // A successful resolve that returns no OTP info is reported as a missing
                // credential entry.
                if (resolvedOTP == null)
                {
                    UIService.ShowErrorMessage(MsgResources.CouldntFindOTPCredentialEntry);
                    throw new UserCancelConnectionException();
                }

                openingConnection.OTP.ResolvedOTPInfo = resolvedOTP;

                string generatedOTP = string.Empty;
                // A prompted OTP uses the typed value; an empty entry counts as a cancel.
                if (resolvedOTP.NeedsPrompt)
                {
                    generatedOTP = UIService.ShowLoginPassword(UIResources.gbOneTimePassword);
                    if (string.IsNullOrEmpty(generatedOTP))
                    {
                        throw new UserCancelConnectionException();
                    }
                }
                else
                {
                    var result = OtpHelper.Generate(resolvedOTP);

                    if (result == null)
                    {
                        UIService.ShowErrorMessage(MsgResources.FailedToGenerateTheOneTimePassword);
                        throw new UserCancelConnectionException();
                    }

                    // Each known failure status has its own message, and UserCancelled shows none;
                    // any other status is accepted only when a non-empty code came back.
                    switch (result.Status)
                    {
                        case OTPResultStatus.EmptyKey:
                            UIService.ShowErrorMessage(MsgResources.TheKeyIsEitherEmptyOrContainsInvalidCharacters);
                            throw new UserCancelConnectionException();
                        case OTPResultStatus.OTPGenerationError:
                            UIService.ShowErrorMessage(MsgResources.ThereWasAnErrorGeneratingTheCode);
                            throw new UserCancelConnectionException();
                        case OTPResultStatus.UserCancelled:
                            //Do nothing on user cancel.
                            throw new UserCancelConnectionException();
                        case OTPResultStatus.CredentialEntryNotFound:
                            UIService.ShowErrorMessage(MsgResources.TheOTPAttachedToThisRecordCouldNotBeFound);
                            throw new UserCancelConnectionException();
                        case OTPResultStatus.OTPDataParsingError:
                            UIService.ShowErrorMessage(MsgResources.ThereWasAnErrorParsingTheOTPData);
                            throw new UserCancelConnectionException();
                        default:
                            if (string.IsNullOrEmpty(result.Code))
                            {
                                UIService.ShowErrorMessage(MsgResources.FailedToGenerateTheOneTimePassword);
                                throw new UserCancelConnectionException();
                            }

                            generatedOTP = result.Code;
                            break;
                    }
                }
                
                // Example: host password "secret" and code "123456" give "secret123456" for Append
                // and "123456secret" for Prepend.
                openingConnection.HostPassword = combineMode == OTPCombineMode.Append
                    ? openingConnection.HostPassword + (generatedOTP)
                    : (generatedOTP) + openingConnection.HostPassword;
            }
            else
            {
                // Resolve failed: only cancellation and missing Execute permission stop the open;
                // other statuses fall through.
                if (status == OTPResultStatus.UserCancelled)
                {
                    throw new UserCancelConnectionException();
                }

                if (status == OTPResultStatus.InsufficientPermission)
                {
                    UIService.ShowErrorMessage(string.Format(MsgResources.UnableToResolveTheOTPMakeSureYouHaveTheXPermission, BusinessResources.SecurityRoleRight_Execute));
                    throw new UserCancelConnectionException();
                }
            }
        }

        /// <summary>
        /// Backs up the root connection followed by every engine connection, together with the
        /// engine's entry count. Skipped when backup isn't configured, a batch is running, or there
        /// is no engine.
        /// </summary>
        private static void DoBackup(ConnectionEngine engine)
        {
            if (!BackupManager.IsConfigured || BackupManager.IsInBatch || engine == null)
                return;

            var connections = new List<Connection> { engine.RootConnection };
            connections.AddRange(engine.Connections);

            BackupManager.Backup(engine.DataSource, connections.ToArray(), engine.Stats.EntryCount);
        }

        /// <summary>
        /// Saves one connection and logs the result. The data source's nullable result maps as null
        /// to Nothing, true to Edit (All when the password differs from originalConnection) and
        /// false to Add. PermissionChanged is set for the save and result processing, then cleared.
        /// </summary>
        private static void DoSaveConnection(Connection connection, Connection originalConnection, BaseConnectionDataSource connectionDataSource)
        {
            if (connection == null)
                return;

            // A missing data source is logged and looked up by DataSourceID; if that also fails,
            // BeforeSaveConnection does nothing and the method returns without saving.
            if (connectionDataSource == null)
            {
                LogManager.LogSilentError("DoSaveConnection:dataSource is null", true);
                connectionDataSource = DataSourceManager.FindDataSource(connection.DataSourceID);
            }
            BeforeSaveConnection(connectionDataSource, connection);

            if (connectionDataSource == null)
                return;

            connection.PermissionChanged = PermissionHasChanged(connection, originalConnection);
            SaveConnectionLogResult logResult = SaveConnectionLogResult.Nothing;

            // A legacy child entry is saved through its parent, so the parent record is the one
            // written.
            var returnValue = connectionDataSource.SaveConnection(connection.IsChildLegacy ? connection.ParentLegacy : connection);
            if (returnValue.HasValue)
            {
                if (returnValue.Value)
                {
                    if (PasswordHasChanged(connection, originalConnection))
                    {
                        logResult = SaveConnectionLogResult.All;
                    }
                    else
                    {
                        logResult = SaveConnectionLogResult.Edit;
                    }
                }
                else
                {
                    logResult = SaveConnectionLogResult.Add;
                }
            }

            ProcessSaveResult(logResult, connection);

            connection.PermissionChanged = false;
        }

        /// <summary>
        /// Stores the entry's private embedded document as an attachment keyed by connection ID and
        /// sub type. Online, any existing attachment with that sub type is deleted first unless the
        /// entry is new, then pending offline data or the given info is saved. With an offline data
        /// source the bytes are kept on OfflineEmbeddedDataInfo instead, for a later online save to
        /// upload. Returns true when something was saved or kept.
        /// </summary>
        private static bool DoSaveConnectionPrivateAttachment(Connection connection, EmbeddedDataInfo embeddedDataInfo, BaseConnectionDataSource dataSource, bool isNew = false)
        {
            if (connection == null)
                return false;

            // On a hub data source only credential hub entries take private attachments.
            if (DataSourceManager.IsHub && connection.ConnectionType != ConnectionType.DaldevelCredentialHub)
                return false;

            if (embeddedDataInfo == null && !connection.HasOfflineEmbeddedDataInfo)
                return false;

            if (dataSource == null)
            {
                LogManager.LogSilentError("DoSaveConnectionPrivateAttachment:dataSource is null", true);
                dataSource = DataSourceManager.FindDataSource(connection.DataSourceID);
            }

            if (dataSource == null)
                return false;

            var isOffline = dataSource.IsOffline;
            // Sub type comes from the new info, else the pending offline info, else empty.
            var subType = embeddedDataInfo?.SubType ?? (connection.HasOfflineEmbeddedDataInfo ? connection.OfflineEmbeddedDataInfo.SubType : null) ?? string.Empty;
            if (!isNew && !isOffline)
            {
                var oldAttachment = AttachmentManager.GetEmbeddedAttachment(dataSource.Engine, connection.ID.ToString(), subType);
                if (oldAttachment != null)
                    dataSource.Attachment.DeleteAttachment(oldAttachment);
            }

            var item = new AttachmentItem { IsPrivate = true, PrivateSubType = subType, ConnectionID = connection.ID };

            GroupConnectionTypeManager.EnsureNonVirtualGroup(connection);

            // Pending offline data is uploaded only when no new info is given, and is cleared
            // afterwards so it is not uploaded again. Example: a document added offline, then the
            // entry saved online with embeddedDataInfo null, takes this branch.
            if (!isOffline && connection.OfflineEmbeddedDataInfo != null && connection.OfflineEmbeddedDataInfo.HasDocumentInformation() && embeddedDataInfo == null)
            {
                item.Filename = Path.GetFileName(connection.OfflineEmbeddedDataInfo.Path);
                item.Size = connection.OfflineEmbeddedDataInfo.Data?.Length ?? 0;
                dataSource.Attachment.SaveAttachment(item, connection.OfflineEmbeddedDataInfo.Data);
                connection.OfflineEmbeddedDataInfo = null;
                return true;
            }

            if (embeddedDataInfo == null)
                return false;

            if (isOffline)
            {
                if (connection.OfflineEmbeddedDataInfo == null)
                    connection.OfflineEmbeddedDataInfo = new EmbeddedDataInfo();
                connection.OfflineEmbeddedDataInfo.Path = embeddedDataInfo.Path;
                connection.OfflineEmbeddedDataInfo.SubType = subType;
                // When Data is null, the file at Path is read into memory here, and the document
                // size is taken from those bytes.
                connection.OfflineEmbeddedDataInfo.Data = embeddedDataInfo.Data ?? File.ReadAllBytes(embeddedDataInfo.Path);
                connection.Document.Size = connection.OfflineEmbeddedDataInfo.Data.Length;
                connection.Document.Filename = Path.GetFileName(embeddedDataInfo.Path);
                return true;
            }
            else if (string.IsNullOrEmpty(embeddedDataInfo.Path) && embeddedDataInfo.Data != null)
            {
                item.Filename = string.Empty;
                connection.Document.Size = embeddedDataInfo.Data.Length;
                dataSource.Attachment.SaveAttachment(item, embeddedDataInfo.Data);
            }
            else
            {
                // Otherwise the data source reads the file from Path and reports the stored size.
                item.Filename = Path.GetFileName(embeddedDataInfo.Path);
                dataSource.Attachment.SaveAttachment(item, embeddedDataInfo.Path, out var size);
                connection.Document.Size = size;
                connection.Document.Filename = item.Filename;
            }
            // Clears pending offline info, since an online save has just been made.
            connection.OfflineEmbeddedDataInfo = null;
            return true;
        }

        /// <summary>
        /// Batch form of DoSaveConnection: each non-null connection is prepared and flagged, all go
        /// in one SaveConnections call, then each (connection, bool) pair in ConnectionsResult is
        /// logged as All or Edit for true and Add for false, and its private attachment is saved.
        /// No original connection is compared and legacy children are not redirected to a parent.
        /// </summary>
        private static void DoSaveConnections(List<Connection> connections, BaseConnectionDataSource dataSource)
        {
            var connectionList = new List<Connection>();
            
            foreach (Connection connection in connections)
            {
                if (connection == null)
                    continue;

                if (dataSource == null)
                {
                    LogManager.LogSilentError("DoSaveConnection:dataSource is null", true);
                    dataSource = DataSourceManager.FindDataSource(connection.DataSourceID);
                }
                BeforeSaveConnection(dataSource, connection);

                // A data source that can't be found stops the whole batch with nothing saved,
                // though earlier connections were already changed in place by
                // BeforeSaveConnection.
                if (dataSource == null)
                    return;

                connection.PermissionChanged = PermissionHasChanged(connection);
                connectionList.Add(connection);
            }

            dataSource.SaveConnections(connectionList.ToArray());

            foreach (var (item1, item2) in dataSource.ConnectionsResult)
            {
                SaveConnectionLogResult logResult;
                if (item2)
                {
                    if (PasswordHasChanged(item1))
                    {
                        logResult = SaveConnectionLogResult.All;
                    }
                    else
                    {
                        logResult = SaveConnectionLogResult.Edit;
                    }
                }
                else
                {
                    logResult = SaveConnectionLogResult.Add;
                }
                ProcessSaveResult(logResult, item1);

                item1.PermissionChanged = false;

                DoSaveConnectionPrivateAttachment(item1, item1.EmbeddedDataInfo, dataSource);
            }
        }

        /// <summary>
        /// Replaces the engine's contents. After a reset, and unless the None repository is
        /// current, it prepares the list, clears offline and sync-type state, and walks each entry.
        /// The AppConfig entry becomes the root and is merged with offline data, shared templates
        /// go to TemplateManager, and other entries go through AddToList. Connection.IsLoading
        /// stays true for the whole pass and is reset in finally.
        /// </summary>
        private static void DoSetConnections(ConnectionEngine engine, Connection[] connectionList)
        {
            // The reset happens even when the None repository is current, so the engine is left
            // empty then.
            engine?.Reset();

            if (RepositoryManager.IsNoneRepositoryCurrent)
                return;

            try
            {
                Connection.IsLoading = true;

                connectionList = PrepareConnectionList(engine, connectionList);
                if (connectionList == null)
                    connectionList = new Connection[0];

                OfflineManager.Clear(engine, false);
                SyncTypeManager.Clear();
                foreach (var connection in connectionList)
                {
                    // Entries marked for an intelligent cache update are skipped entirely,
                    // including migration and Initialize.
                    if (connection == null || connection.IntelligentCacheAction == IntelligentCacheAction.Update)
                        continue;

                    MigrationConnectionManager.MigrateConnection(engine, connection);
                    connection.Initialize();

                    if (connection.ConnectionType == ConnectionType.AppConfig)
                    {
                        if (engine != null)
                        {
                            engine.RootConnection = connection;
                            OfflineManager.Merge(engine, connection);
                        }
                        continue;
                    }

                    // Only a default status is replaced, so a status already set on the entry is
                    // kept.
                    if (connection.IsExpired && ConnectionStatusManager.IsDefault(connection))
                        connection.Status = "{7B926104-9C7E-4c91-BDAC-DFCCC36B8D70}"; // Expired

                    if (string.IsNullOrEmpty(connection.CreatedBy))
                        connection.CreatedBy = UIResources.lblUnknown;

                    if (connection.SharedTemplate)
                    {
                        TemplateManager.AddTemplate(connection);
                        continue;
                    }

                    // With more than one group, the last AddToList argument is true only when the
                    // main group equals the first group; single-group entries always pass true.
                    // Example: Groups {"A","B"} with GroupMain "B" passes false.
                    if (connection.Groups.Length > 1)
                    {
                        string rootGroupName = connection.Groups[0];
                        AddToList(engine, connection, connection.GroupMain == rootGroupName);
                    }
                    else
                    {
                        AddToList(engine, connection, true);
                    }
                }

                // Without an engine, entries were only migrated, initialized and passed on with a
                // null engine; the root check is skipped.
                if (engine == null)
                    return;
                engine.EnsureRootConnectionExists();
            }
            finally
            {
                Connection.IsLoading = false;
            }
        }

        /// <summary>
        /// Only when firstLoad is set, StartupDelay is positive and not in console mode, waits
        /// behind a progress dialog for StartupDelay seconds, multiplied by 1000 for milliseconds.
        /// Example: a delay of 5 sleeps 5000 ms.
        /// </summary>
        private static void DoStartupDelay()
        {
            if (firstLoad && OptionManager.Options.StartupDelay > 0 && !ConsoleManager.ConsoleMode)
            {
                UIService.ShowWaitProgress(MsgResources.InitialStartupDelay, () =>
                {
                    ApplicationManager.DoEvents();

                    UIService.Sleep(OptionManager.Options.StartupDelay * 1000);
                }, null);
            }
        }

        //retrieve all the datas from a connection
        private static Connection ExtractData(Connection connection, bool checkAlreadyOpened, bool applyCredentials)
        {
            // Returns null when no connection type handler matches or the user declines the
            // already-opened prompt; otherwise returns Prepare's result using Effective credential
            // resolution.
            if (connection == null)
                return null;

            if (ConnectionTypeManager.Find(connection.ConnectionType, connection.ConnectionSubType) == null)
                return null; //no connection type dont open.

            if (checkAlreadyOpened && !CheckAlreadyOpened(connection))
                return null;

            return Prepare(connection, applyCredentials, false, false, true, true, false, CredentialResolveMode.Effective, null);
        }

        /// <summary>
        /// This function find all the connections that is marked as BlurConnectionWithNoAccess
        /// </summary>
        /// <param name="dataSource">The connection's datasource</param>
        /// <param name="connectionsWithProtectedGroups">Acutal connections that needs filter for its protected groups.</param>
        /// <param name="results">ConnectionList with all connections.</param>
        private static void ExtractProtectedGroups(BaseConnectionDataSource dataSource, Connection[] connectionsWithProtectedGroups, Connection[] results)
        {
            // Administrators skip extraction; otherwise the work goes to the data source, and
            // nothing happens when there is none.
            if (SecurityManager.IsAdministrator)
                return;

            if (dataSource == null)
                return;

            dataSource.ExtractProtectedGroups(connectionsWithProtectedGroups, results);
        }

        /// <summary>
        /// Keeps the AppConfig entry and each entry whose SecurityGroup HasAccess allows for the
        /// user's group ids. Without a user ID the group list is empty and access rests on
        /// HasAccess with no groups. Null or empty input gives a new empty array; administrators
        /// get the input unchanged.
        /// </summary>
        private static Connection[] FilterConnectionsBySecurityGroups(Connection[] connectionList, bool useofflineSecurity)
        {
            if (connectionList.IsNullOrEmpty())
                return new Connection[0];

            if (SecurityManager.IsAdministrator)
                return connectionList;

            var userInfoGroups = new Guid[0];
            if (SecurityManager.UserInfoID.HasValue)
            {
                // Offline security reads the locally stored group list; otherwise SecurityManager
                // looks up the user's groups.
                if (useofflineSecurity)
                {
                    userInfoGroups = GroupInfoManager.GetOfflineUserGroupInfos();
                }
                else
                {
                    userInfoGroups = SecurityManager.GetUserGroupInfos(SecurityManager.UserInfoID.Value, true);
                }
            }

            return connectionList
                .Where(
                    c => c.ConnectionType == ConnectionType.AppConfig ||
                         SecurityManager.HasAccess(c.SecurityGroup, userInfoGroups)
                ).ToArray();
        }

        /// <summary>
        /// For each secure group with inherited security that the user can't access, removes that
        /// group's connections from a copy of the list. The input array is not changed, and it is
        /// returned as is when the engine reports no secure groups. dataSource.Engine is read, so a
        /// null dataSource throws, which FilterSecurity turns into an empty result.
        /// </summary>
        private static Connection[] FilterConnectionsWithInheritedSecurity(BaseConnectionDataSource dataSource, Connection[] connectionList, bool useofflineSecurity)
        {
            if (connectionList.IsNullOrEmpty())
                return new Connection[0];

            if (SecurityManager.IsAdministrator)
                return connectionList;

            var cleanedList = connectionList.ToList();

            var groups = dataSource.Engine.GetSecureConnectionGroups();
            if (groups.IsNullOrEmpty())
                return connectionList; //No inherited security to worry about.

            var userInfoGroups = new Guid[0];
            if (SecurityManager.UserInfoID.HasValue)
            {
                if(useofflineSecurity)
                {
                    userInfoGroups = GroupInfoManager.GetOfflineUserGroupInfos();
                }
                else
                {
                    userInfoGroups = SecurityManager.GetUserGroupInfos(SecurityManager.UserInfoID.Value, true);
                }
            }

            foreach (var group in groups)
            {
                if (group.SecurityGroupInherited && !SecurityManager.HasAccess(group.SecurityGroup, userInfoGroups))
                    RemoveConnectionsInGroup(group, cleanedList, false);
            }

            return cleanedList.ToArray();
        }

        /// <summary>
        /// Runs the inherited-group filter, then the per-entry group filter on what remains. Any
        /// exception is logged and yields an empty array, so a failure shows no entries rather than
        /// unfiltered ones. A call while offline without offline security is logged but still uses
        /// the online group lookup.
        /// </summary>
        private static Connection[] FilterSecurity(BaseConnectionDataSource dataSource, Connection[] connectionList, bool useofflineSecurity = false)
        {
            if(OfflineManager.IsOffline && !useofflineSecurity)
            {
                LogManager.LogSilentError("ERROR: FilterSecurity called while offline.");
            }

            try
            {
                // A null list throws here and is caught below, also giving an empty array.
                if (connectionList.Length == 0)
                    return new Connection[0];

                connectionList = FilterConnectionsWithInheritedSecurity(dataSource, connectionList, useofflineSecurity);
                return FilterConnectionsBySecurityGroups(connectionList, useofflineSecurity);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return new Connection[0];
            }
        }
    }
}

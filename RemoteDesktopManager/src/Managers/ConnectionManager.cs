/*
 * Opens, prepares and refreshes connection entries through the static ConnectionManager, and also
 * handles logoff and cache resets. OpenConnection is the main path. It clones the entry, checks
 * the mode, status and session-recording rules, and hands non-session entry types to
 * ActionService. It then runs Prepare to resolve credentials, VPN, alternate host and variables,
 * optionally opens a VPN, creates a connector and calls Connect, logs the opening and registers a
 * watcher. OpenConnections calls OpenConnection once per entry, and RefreshConnections reloads
 * entries through an engine. Shared static state such as IsReady, IsInLogOffState,
 * LoadedDataSourceID and currentDataSourceID ties these paths together.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Storage.DataAccessLayer;
using System.Security.Cryptography;
using System.Collections.Generic;
using Tmds.DBus;
using Connection = Daldevel.RemoteDesktopManager.Business.Connection;

using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.Exceptions;
using Daldevel.RemoteDesktopManager.Remote.RemoteProtocol;
using System.Text.RegularExpressions;
using System.IdentityModel.Tokens.Jwt;
using Daldevel.IdentityModel;
using Core;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ConnectionManager
    {
        /////////////////////////////////////////////////////////////////////////////////////////////////////
        #region Events

		/////////////////////////////////////////////////////////////////////////////////////////////////////
		#endregion

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        #region Definition

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        #endregion

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        #region Constructor

		/////////////////////////////////////////////////////////////////////////////////////////////////////
		#endregion

		/////////////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Methods

        public static void Logoff(bool clearAuthContext = true)
        {
            // All logoff work runs inside one delegate passed to ThreadManager.Invoke, so the data
            // source logoff, the flag changes and the view refresh happen together;
            // clearAuthContext is passed straight through to the data source.
            ThreadManager.Invoke(delegate ()
            {
                ConnectionManager.DataSource.Logoff(true, clearAuthContext);
                ConnectionManager.IsReady = false;
                // A fresh Guid means any comparison with the previously recorded
                // LoadedDataSourceID no longer matches.
                ConnectionManager.LoadedDataSourceID = Guid.NewGuid();

                // The flag is raised only around RefreshView. RefreshConnections checks it and
                // resets the engine instead of loading, so the refreshed view has no entries. The
                // finally block clears the flag even if RefreshView throws; without it, every
                // later refresh would keep resetting the engine.
                ConnectionManager.IsInLogOffState = true;
                try
                {
                    UIService.RefreshView();
                }
                finally
                {
                    ConnectionManager.IsInLogOffState = false;
                }
            });
        }

        /// <summary>
        /// Wraps the bare mode in a new OpenConnectionParameter and opens with no undocked window.
        /// </summary>
        public static ConnectionResult OpenConnection(Connection connection, OpenConnectionMode mode)
        {
            return ConnectionManager.OpenConnection(connection, new OpenConnectionParameter(mode ));
        }

        /// <summary>
        /// Returns null whenever the open stops early: null input, limited mode, a refused check, a
        /// canceled prompt, or an entry type executed as an action. Only the connector path or the
        /// jump path can yield a result.
        /// </summary>
        public static ConnectionResult OpenConnection(Connection connection, OpenConnectionParameter parameter, IForm undockedWindow = null)
        {
            if (connection == null)
                return null;

            if (parameter == null)
                return null;

            if (RegistrationManager.IsLimitedMode)
                return null;

            // From here on the method works on the object returned by Clone, not on the caller's
            // reference, because later steps write to it (recording mode, host, display monitor).
            connection = connection.Clone();

            // ApplyOpenConnectionMode takes the mode by ref. The mode is copied to a local and
            // written back to the parameter only when the call succeeds; a false result aborts the
            // open.
            var tmp = parameter.Mode;
            if (!ApplyOpenConnectionMode(connection, ref tmp))
                return null;
            parameter.Mode = tmp;

            // Status and session-recording checks are skipped entirely when IsBeforeDataSourceLoad
            // is set.
            if (!parameter.IsBeforeDataSourceLoad)
            {
                // Only document-type entries opened in Automation mode bypass ProcessStatus; every
                // other combination must pass it.
                if (!ConnectionDefinitionManager.IsDocumentType(connection) || parameter.Mode != OpenConnectionMode.Automation)
                {
                    if (!ConnectionStatusUIManager.ProcessStatus(connection))
                        return null;
                }

                if (ConnectionTypeManager.SupportSessionRecording(connection.ConnectionType, connection.ConnectionSubType))
                {
                    // The resolved mode is tested twice. If the application cannot record at all,
                    // Mandatory or Enabled blocks the open. Separately, an external open (not
                    // embedded, or External mode) also blocks for those two modes; any other mode
                    // has recording switched off on the clone.
                    var sessionRecorMode = SessionRecordingManager.ResolveSessionRecordingMode(connection);

                    if (!SessionRecordingManager.SupportSessionRecording)
                    {
                        if (sessionRecorMode == SessionRecordingMode.Mandatory || sessionRecorMode == SessionRecordingMode.Enabled)
                        {
                            UIService.ShowErrorMessage(MsgResources.ThisSessionRequiresSessionRecordingItCannotBeOpenedFromThisApplication);
                            return null;
                        }
                    }

                    if (!connection.OpenEmbedded || parameter.Mode == OpenConnectionMode.External)
                    {
                        if (sessionRecorMode == SessionRecordingMode.Mandatory || sessionRecorMode == SessionRecordingMode.Enabled)
                        {
                            UIService.ShowErrorMessage(MsgResources.ThisSessionRequiresSessionRecordingItCannotBeOpenedExternally);
                            return null;
                        }
                        else
                        {
                            connection.Recording.Mode = SessionRecordingMode.Disabled;
                        }
                    }
                }
            }

            var frmMain = UIService.FrmMain;
            // The filter is cleared only when the option is on and the main form exists. The entry
            // is then selected only if AutoFocusTabOnItemSelect is also on.
            if (OptionManager.Options.ClearFilterOnOpenConnection && frmMain != null)
            {
                frmMain.Filter = string.Empty;
                frmMain.ApplyFilter();

                if (OptionManager.Options.AutoFocusTabOnItemSelect)
                {
                    (frmMain as IConnectionSource).SelectConnections(new Connection[] { connection });
                }
            }

            FilterManager.AddFilter(FilterManager.Filter);

            // File, IndependentCredential, Group and URL entries are not sessions. They go to
            // ActionService.ExecuteEntry, and the method returns null with no logging, MRU entry
            // or events.
            if (connection.ConnectionType == ConnectionType.File || connection.ConnectionType == ConnectionType.IndependentCredential ||
                connection.ConnectionType == ConnectionType.Group || connection.ConnectionType == ConnectionType.URL)
            {
                ActionService.ExecuteEntry(connection, parameter.Mode, parameter);

                return null;
            }
            else if (connection.ConnectionType == ConnectionType.SelectConnection)
            {
                // A SelectConnection entry with a legacy parent or a jump command runs as a Manual
                // macro script and stops. Otherwise it falls through and is treated like any other
                // entry.
                if (connection.ParentLegacy != null || connection.JumpCommand.IsJump)
                {
                    ActionService.ExecuteMacroScript(connection.ParentLegacy, connection, ExecuteMacroScriptMode.Manual);
                    return null;
                }
            }

            // The transformed entry must pass the platform check and have a connector descriptor;
            // failing either returns null.
            connection = TransformConnection(connection);
            if (!ConnectionTypeManager.IsPlatformSupported(connection.ConnectionType, connection.ConnectionSubType))
                return null;

            var descriptor = ConnectionTypeManager.FindConnector(connection.ConnectionType, connection.ConnectionSubType);
            if (descriptor == null)
                return null;

            if (!CheckAlreadyOpened(connection))
            {
                return null;
            }

            // The credential link is captured before Prepare, because Prepare can blank
            // CredentialConnectionID (for IndependentCredential) and rewrite it. The value read
            // here is the one logged with the opening.
            var linkedCredential = connection.CredentialConnectionID;

            // Arguments in order: resolve credentials; apply the alternate host only when
            // AlternalteHostVPNBefore is unset; apply VPN; no extra copy; apply override
            // credentials unless in prompt mode; not an override; ConsoleFallback; the parameter.
            // A null result (failed alternate host, or CustomScript VPN) aborts.
            connection = Prepare(connection, true, !connection.AlternalteHostVPNBefore, true, false, !IsPromptMode(parameter.Mode), false, CredentialResolveMode.ConsoleFallback, parameter);
            if (connection == null)
                return null;

            ConnectionResult connectionResult;
            // When PrepareJumpConnection returns true, it may fill connectionResult. The comment
            // prompt, the VPN, the local Connect and the logging are then skipped, and Jump runs
            // near the end.
            bool isExecuteViaJump = PrepareJumpConnection(connection, parameter, out connectionResult);

            // The OnConnectionInit event can cancel the open before any prompt or VPN work.
            if (!EventManager.ExecuteOnConnectionInit(connection))
                return null;

            OpenSessionComment openSessionResult = null;
            if (!isExecuteViaJump)
            {
                // The comment prompt runs only for direct opens. Its result is stored in Events
                // and reused later for OnBeforeConnect and the log entry.
                openSessionResult = GetMessageOpenSession(connection, parameter.Comment, parameter.TicketNumber);

                if (openSessionResult != null)
                    connection.Events.LogTicketNumber = (true, openSessionResult.TicketNumber);
            }

            VpnResult vpn = null;
            // The VPN step is skipped for GatewayTest mode and jump opens. CheckOpenVPN decides
            // whether a VPN is needed and receives vpn by ref.
            if (parameter.Mode != OpenConnectionMode.GatewayTest && !isExecuteViaJump && CheckOpenVPN(connection, ref vpn))
            {
                // For a gateway descriptor, PrepareDaldevelGatewayVPN must succeed before OpenVPN
                // is called; a failure aborts the open.
                var isDgw = VPNManager.Find(connection.VPN.Application, connection.VPN.ApplicationSubType) is DaldevelGatewayVPNTypeDescriptor;
                if (isDgw)
                {
                    LogManager.LogDebug("OpenConnection: Preparing Daldevel Gateway", DebugLevel.Debug);

                    if(!PrepareDaldevelGatewayVPN(connection, DataSource, parameter.DaldevelGatewayID))
                        return null;
                }
                else
                {
                    LogManager.LogDebug("OpenConnection: Opening VPN", DebugLevel.Debug);
                }

                vpn = VPNManager.OpenVPN(connection, parameter);

                if(!isDgw)
                    LogManager.LogDebug("OpenConnection: Opened VPN", DebugLevel.Debug);

                if (vpn != null)
                {
                    // Localhost is forced when the VPN result says True, or says Default and the
                    // global option is True. HostPort is read before the Host assignment and
                    // written back after it, so the port value survives the host change.
                    if (vpn.ForceLocalhost == DefaultBoolean.True || (vpn.ForceLocalhost == DefaultBoolean.Default && OptionManager.Options.ForceLocalhostWithDynamicPort == DefaultBoolean.True))
                    {
                        var port = connection.HostPort;
                        connection.Host = "localhost";
                        connection.HostPort = port;
                    }
                }

                // The dynamic port variable is resolved only after OpenVPN has run.
                connection = VariableManager.ResolveDynamicPortVariable(connection);

                // When AlternalteHostVPNBefore is set, Prepare was called with applyAlternate
                // false, so the alternate host is applied here, after the VPN step.
                if (connection.AlternalteHostVPNBefore)
                {
                    if (!PrepareAlternateHost(connection))
                        return null;
                }

                // A missing or unopened VPN is not fatal; the user is asked whether to continue.
                // Serial, Modem and Telnet use the communication-session wording instead, and
                // answering No returns null.
                if (vpn == null || !vpn.Opened)
                {
                    LogManager.LogDebug("OpenConnection: VPN Result is Null or not opened", DebugLevel.Debug);

                    var message = MsgResources.UnableToOpenVPNContinue;

                    if (connection.VPN.Application == VPNApplication.Serial || connection.VPN.Application == VPNApplication.Modem)
                        message = MsgResources.UnableToOpenCommunicationSessionContinue;

                    if (connection.VPN.Application == VPNApplication.Serial || connection.VPN.Application == VPNApplication.Telnet)
                        message = MsgResources.UnableToOpenCommunicationSessionContinue;

                    if (UIService.ShowYesNoQuestionMessage(message) == System.Windows.Forms.DialogResult.No)
                        return null;
                }
            }

            if (connection.DisplayMode == ConnectionDisplayMode.Embedded || connection.DisplayMode == ConnectionDisplayMode.Undocked)
            {
                // The monitor prompt appears only for Embedded or Undocked display with Select.
                // Canceling aborts; otherwise the chosen monitor replaces Select on the clone.
                if (connection.DisplayMonitor == DisplayMonitor.Select)
                {
                    ISelectDisplayMonitorResult monitorResult = UIService.ShowSelectDisplayMonitor(UIResources.gbDisplay, UIResources.lblMonitor, DisplayMonitor.FirstMonitor, new DisplayMonitor[] { DisplayMonitor.LastMonitor, DisplayMonitor.Select });
                    if (monitorResult.Canceled)
                        return null;

                    connection.DisplayMonitor = monitorResult.SelectedMonitor;
                }
            }

            ActionService.ResolvePasswords(connection);

            // A null connector is tolerated only on the jump path, since the connector is used
            // only when isExecuteViaJump is false.
            var connector = descriptor.CreateConnector(connection, parameter.Mode);

            if (connector == null && !isExecuteViaJump)
                return null;

            // PrepareGateway runs for both the direct path and the jump path.
            PrepareGateway(connection);

            if (!isExecuteViaJump)
            {
                // OnBeforeConnect receives the comment result and can still veto the open after
                // the VPN is up.
                if (!EventManager.ExecuteOnBeforeConnect(connection, openSessionResult))
                    return null;

                connector.ApplyOpenConnectionMode(connection, parameter.Mode);
                connectionResult = connector.Connect(connection, parameter.Mode, undockedWindow);

                // Logging and watching need a non-null result. A null result skips them, but MRU,
                // SetControlStates and OnAfterConnect below still run.
                if (connectionResult != null)
                {
                    // The log text is LogMessageOverride when non-empty, otherwise the default
                    // open-session message. Quick-connect entries get a suffix appended; for
                    // example, no override plus quick connect gives the default text followed by
                    // the quick-connect suffix.
                    var openMessage = string.IsNullOrEmpty(parameter.LogMessageOverride) ? BusinessResources.ConnectionDefaultMessage_OpenSession : parameter.LogMessageOverride;
                    if (connection.IsQuickConnect)
                        openMessage += BusinessResources.ConnectionDefaultMessage_OpenSessionQuickConnect;

                    // LogConnectionOverride lets the logged entry differ from the one actually
                    // opened; its repository and user name are the ones recorded.
                    var realConnection = parameter.LogConnectionOverride ?? connection;

                    var connectionInfo = new LogConnectionOpenedInfo(realConnection, DataSourceID, realConnection.RepositoryID, openMessage, realConnection.HostUserName,
                        connectionResult.ID, linkedCredential);

                    if (openSessionResult != null)
                    {
                        connectionInfo.Prompt = openSessionResult.Comment;
                        connectionInfo.TicketNumber = openSessionResult.TicketNumber;
                    }

                    connectionInfo.OpenConnectionMode = parameter.Mode;
                    // SupportClose is true unless SupportLogClose says None, so any other mode
                    // counts as closable.
                    connectionInfo.SupportClose = !(SupportLogClose(connection, connectionResult) == ConnectionLogCloseMode.None);

                    // The log marks the session as embedded when the entry opens embedded and the
                    // mode is not External, or when the mode forces Embedded.
                    if ((connection.OpenEmbedded && parameter.Mode != OpenConnectionMode.External) || parameter.Mode == OpenConnectionMode.Embedded)
                    {
                        connectionInfo.IsEmbedded = true;
                    }

                    // Daldevel Gateway telemetry
                    if(connection.VPN.Application == VPNApplication.DaldevelGateway && !string.IsNullOrEmpty(ConnectionManager.GetPreConnectionBlob(connection)))
                    {
                        AnalyticsManager.AddFeatureEvent("Daldevel Gateway", connection.ConnectionType.ToString());

                        try
                        {
                            // The pre-connection blob is read as a JWT. A jet_aid claim that
                            // parses to a non-empty Guid becomes the session id, and the gateway
                            // is looked up by the VPN's gateway id. Any exception here, such as a
                            // malformed token or an unparseable id, is logged silently so the open
                            // still succeeds.
                            var token = new JwtSecurityTokenHandler().ReadJwtToken(ConnectionManager.GetPreConnectionBlob(connection));

                            if (token.Payload.ContainsKey("jet_aid") && Guid.TryParse((string) token.Payload["jet_aid"], out var sessionId) && sessionId != Guid.Empty)
                                connectionInfo.DaldevelGatewaySessionId = sessionId;

                            var gateway = ConnectionManager.DataSource.DaldevelGateway.GetGateway(Guid.Parse(connection.VPN.DaldevelGatewayID));
                            if (gateway != null)
                                connectionInfo.DaldevelGatewayId = gateway.ID;
                        }
                        catch (Exception e)
                        {
                            LogManager.LogSilentError(e);
                        }
                    }

                    // Going offline happens only after Connect has returned a result.
                    if (connection.GoOfflineOnConnect)
                    {
                        LogManager.LogDebug("OpenConnection: Going Offline", DebugLevel.Debug);
                        OfflineManager.GoOffline(ConnectionManager.DataSource.Engine, true);
                    }

                    // The same flag that skipped the status checks also suppresses the opening log
                    // entry.
                    if (!parameter.IsBeforeDataSourceLoad)
                    {
                        LogManager.LogConnectionOpened(connectionInfo);
                    }

                    // Only results that have a process, or custom results, are watched. Only a VPN
                    // that should close with the session (and is not a named pipe) is handed to
                    // the watcher to close.
                    if (connectionResult.Process != null || connectionResult is CustomConnectionResult)
                    {
                        if (connection.VPN.CloseMode != VPNCloseMode.DisconnectWhenSessionCloses || connection.VPN.Application == VPNApplication.WindowsNamedPipe)
                        {
                            vpn = null;
                        }

                        OpenedConnectionManager.AddOpenedConnection(new ConnectionWatcher(connectionResult, vpn, connectionInfo.TicketNumber));
                    }
                }
            }

            // Every path that gets this far, including jump opens and a null Connect result, adds
            // the entry to the MRU list, refreshes control states and raises OnAfterConnect.
            MRUConnectionManager.Add(connection);

            if (UIService.FrmMain != null)
                UIService.FrmMain.SetControlStates();

            EventManager.ExecuteOnAfterConnect(connection);

            if (isExecuteViaJump)
            {
                // Jump runs after OnAfterConnect, using the result PrepareJumpConnection produced.
                Jump(parameter, connectionResult);
            }

            if (connectionResult != null)
            {
                connectionResult.AfterConnect();
            }
            return connectionResult;
        }

        /// <summary>
        /// Returns only the result of the last OpenConnection call, so the return is null if the
        /// last entry failed, even when earlier ones opened.
        /// </summary>
        public static ConnectionResult OpenConnections(Connection[] connectionList, OpenConnectionParameter parameter)
        {
            if (ArrayUtils.IsNullOrEmpty(connectionList))
                return null;

            // The warning fires only when the count is strictly greater than the threshold. With a
            // threshold of 5, six entries prompt and five do not.
            if (parameter.WarnOnMultipleOpen && OptionManager.Options.MultiOpenConnectionWarning && connectionList.Length > OptionManager.Options.MultiOpenConnectionWarningCount)
            {
                if (!UIService.ShowConfirmationMessage(String.Format(MsgResources.ConfirmOpenMultiSessions, connectionList.Length), false, System.Windows.Forms.MessageBoxIcon.Warning))
                    return null;
            }

            // For Jump mode, the list is replaced by PrepareOpenViaJump's output and the shared
            // parameter's mode is set to Normal before the loop, so each entry then opens
            // normally.
            if (parameter.Mode == OpenConnectionMode.Jump)
            {
                var jumpConnections = PrepareOpenViaJump(connectionList);
                if (jumpConnections == null)
                    return null;

                parameter.Mode = OpenConnectionMode.Normal;
                connectionList = jumpConnections;
            }
            var ret = (ConnectionResult)null;

            foreach (var item in connectionList)
            {
                // Each entry gets its own clone because OpenConnection writes parameter.Mode back
                // after ApplyOpenConnectionMode.
                var secondParameter = parameter.Clone();
                ret = OpenConnection(item, secondParameter);

                if (connectionList.Length > 1)
                {
                    // BatchOpenWaitInterval is in seconds and is converted to milliseconds, with
                    // zero meaning 500 ms; for example, 2 gives 2000 ms. The pause applies only to
                    // batches of more than one and also follows the last entry.
                    var time = OptionManager.Options.BatchOpenWaitInterval * 1000;
                    if (time == 0)
                        time = 500;

                    UIService.Sleep(time);
                }

                // Processing pending UI messages between opens keeps the window responsive during
                // long batches.
                ApplicationManager.DoEvents();
            }

            return ret;
        }

        /// <summary>
        /// Calls the single-entry Prepare with copy true and default resolve mode. A null result is
        /// kept at its index, so the output always has the same length as the input.
        /// </summary>
        public static Connection[] Prepare(Connection[] connectionList, bool applyCredentials, bool applyAlternateHost, bool applyVPN, bool applyOverrideCredentials)
        {
            var ret = new List<Connection>();

            foreach (var item in connectionList)
            {
                var newItem = Prepare(item, applyCredentials, applyAlternateHost, applyVPN, true, applyOverrideCredentials);
                ret.Add(newItem);
            }

            return ret.ToArray();
        }

        /// <param name="applyOverrideCredentials">Avoid recursion issue in ConnectionOverrideManager</param>
        public static Connection Prepare(Connection connection, bool applyCredentials, bool applyAlternate, bool applyVPN, bool copy = true, bool applyOverrideCredentials = true, bool isOverrideCredentials = false,
            CredentialResolveMode credentialResolveMode = CredentialResolveMode.ConsoleFallback, OpenConnectionParameter openConnectionParameter = null)
        {
            // Steps run in a fixed order: copy, credential-link clearing, VPN inheritance,
            // overrides, host preparation, credential resolution, custom port, alternate host,
            // option, key and name formatting, OTP, then variable expansion.
            if (connection == null)
                return null;

            // OpenConnection passes copy false because it already cloned the entry.
            if (copy)
                connection = connection.Copy();

            if (connection.ConnectionType == ConnectionType.IndependentCredential && !isOverrideCredentials)
            {
                // For an IndependentCredential entry that is not an override, an empty id is
                // passed to the General credential step below.
                connection.CredentialConnectionID = string.Empty;
            }

            if (applyVPN)
            {
                // ApplyInheritedVPN runs only for VPN Mode Inherit, and it runs before the VPN
                // credential step below.
                if (connection.VPN.Mode == VPNMode.Inherit)
                {
                    VPNManager.ApplyInheritedVPN(connection);
                }
            }

            ConnectionOverrideManager.ApplyOverride(connection, OverrideMode.InMemory, applyOverrideCredentials);

            HostTypeManager.PrepareHost(connection);

            // This snapshot is taken after overrides and host preparation but before credentials
            // are resolved. CombineOTPWithPassword later receives both the resolved entry and this
            // snapshot.
            var connectionClone = connection.Clone(true, false);

            // Credentials are resolved for six destinations; the VPN destination is skipped for
            // named-pipe and serial VPN applications.
            if (applyCredentials)
            {
                CredentialTypeManager.PrepareCredentials(connection, connection.CredentialConnectionID, CredentialRepositoryDestination.General,null, credentialResolveMode);

                if (connection.VPN.Application != VPNApplication.WindowsNamedPipe && connection.VPN.Application != VPNApplication.Serial)
                {
                    CredentialTypeManager.PrepareCredentials(connection, connection.VPN.VPNCredentialConnectionID, CredentialRepositoryDestination.VPN, connection.VPN.PrivateVaultSearchString);
                }

                CredentialTypeManager.PrepareCredentials(connection, connection.RDP.GatewayCredentialConnectionID, CredentialRepositoryDestination.RemoteDesktopGateway, connection.RDP.GatewayPrivateVaultSearchString);

                CredentialTypeManager.PrepareCredentials(connection, connection.DataEntry.CredentialConnectionID, CredentialRepositoryDestination.DataEntry, connection.DataEntry.PrivateVaultSearchString);
                CredentialTypeManager.PrepareCredentials(connection, connection.DataEntry.SendKeyCredentialConnectionID, CredentialRepositoryDestination.DataEntrySendKeys);

                CredentialTypeManager.PrepareCredentials(connection, connection.Putty.ProxyCredentialConnectionID, CredentialRepositoryDestination.SSHGateway);
            }

            // Resolve before applying alternate host and VPN because it may have dynamic port as variable
            if (!string.IsNullOrEmpty(connection.CustomPort) && !connection.IsTemplate && int.TryParse(VariableManager.ReplaceVariables(connection.CustomPort, connection), out int port))
            {
                connection.HostPort = port;
            }

            if (applyAlternate)
            {
                // A failed alternate host aborts the whole preparation with null.
                if (!PrepareAlternateHost(connection))
                    return null;
            }

            PrepareDefaultOptions(connection);

            PreparePrivateKey(connection);

            PrepareDomainOverride(connection);

            PrepareUserNameFormat(connection);

            CombineOTPWithPassword(connection, connectionClone);

            if (applyVPN)
            {
                // With applyVPN true, a CustomScript VPN application makes Prepare return null, so
                // OpenConnection stops at that point.
                if (connection.VPN.Application == VPNApplication.CustomScript)
                {
                    return null;
                }
            }

            // The typing macro id and the sub-data are saved before ApplyVariables, then restored
            // onto the connection it returns. The macro id is written back separately after
            // Restore.
            var afterConnectTypingMacroID = connection.Events.AfterConnectionTypingMacro;
            var connectionMacroHelper = new ConnectionSubData(connection);

            var connection2 = VariableManager.ApplyVariables(false, false, connection);
            connectionMacroHelper.Restore(connection2);

            // Need to restore it again
            connection2.Events.AfterConnectionTypingMacro = afterConnectTypingMacroID;

            // The returned object is connection2, not the input, and it carries the IsPrepared
            // mark.
            connection2.IsPrepared = true;
            return connection2;
        }

		/// <summary>
		/// Returns true when entries were fetched or offline changes are syncing. It also returns
		/// true early while the data source is paused or a logoff is in progress, without loading.
		/// </summary>
		public static bool RefreshConnections(ConnectionEngine engine = null)
		{
			var isInPauseDataSource = DataSourceManager.StayDisconnected;
			if (isInPauseDataSource)
				return true;

			if (engine == null)
				engine = EngineCurrencyManager.DataSourceEngine;

			var source = engine.DataSource;

			if (ConnectionManager.IsInLogOffState)
			{
                // During logoff, the engine is reset and reported as refreshed without any load.
                engine.Reset(true, true, true);
                return true;
			}

			// This first load sits outside the try block. Inside it, a root entry that migrates
			// successfully triggers a second load.
			var fetched = LoadConnections(source);

			try
			{
				if (engine.HasRootConnection)
				{
					if (MigrationConnectionManager.MigrateDataSource(engine))
					{
						fetched = LoadConnections(source);
					}
				}
			}
			catch (RootException)
			{
				// A RootException from the migration block clears the cache id, then reloads and
				// retries the migration once; a second RootException is not caught here.
				engine.DataSource.ConnectionCacheID = null;

				fetched = LoadConnections(source);

				if (engine.HasRootConnection)
				{
					if (MigrationConnectionManager.MigrateDataSource(engine))
					{
						fetched = LoadConnections(source);
					}
				}
			}

			if (fetched)
			{
				// Connection images are reloaded only when entries were actually fetched.
				using (var profilerLight = DebugStopwatchManager.Create("ConnectionManager.RefreshConnections - LoadConnectionImages", true, ProfilerLevel.Debug))
				{
					ImageManager.LoadConnectionImages();
				}
			}

			RefreshDatasourceID(engine);

            // Data-source analytics are sent only when IsReady is set and the source id differs
            // from the last one recorded. currentDataSourceID is updated first, so each change is
            // reported once.
            if (ConnectionManager.IsReady && source != null && source.ID != currentDataSourceID)
            {
                currentDataSourceID = source.ID;
                AnalyticsManager.AddDataSourceEvent(source.GetEventInfo(engine.Stats.ItemCount));
                AnalyticsManager.SendDataSourceEvents();
                AnalyticsManager.SendOpenedConnectionEvents();
                AnalyticsManager.SendCredentialConnectionEvents();
            }

            return fetched || OfflineManager.IsSyncingChanges;
		}

		/// <summary>
		/// A null entry triggers a full refresh with no items. A child with a legacy parent
		/// refreshes through the parent and then looks itself up by id. Any other entry goes
		/// through the array overload.
		/// </summary>
		public static RefreshConnectionResult RefreshConnections(Connection connection, bool onlyFetchIfRefresh = false)
		{
			if (connection == null)
				return new RefreshConnectionResult(RefreshConnections());

			if (connection.ParentLegacy != null)
				return new RefreshConnectionResult(RefreshConnections(new Connection[] { connection.ParentLegacy }, onlyFetchIfRefresh).HasRefreshed, EngineCurrencyManager.DataSourceEngine.FindConnection(connection.ID, connection.GroupMain));

			return RefreshConnections(new Connection[] { connection });
		}

        public static RefreshConnectionResult RefreshConnections(Connection[] connectionList, bool onlyFetchIfRefresh = false)
        {
            var refreshed = RefreshConnections();

            var result = new List<Connection>();

            foreach (var item in connectionList)
            {
                // Virtual groups are returned unchanged. Every other entry is looked up again in
                // the engine, and entries no longer found are dropped, so the result can be
                // shorter than the input.
                if (item.ConnectionType == ConnectionType.Group && item.GroupDetails.IsVirtual)
                {
                    result.Add(item);
                }
                else
                {
                    var updatedItem = EngineCurrencyManager.DataSourceEngine.FindConnection(item.ID, item.GroupMain);

                    if (!onlyFetchIfRefresh || refreshed)
                        updatedItem = EngineCurrencyManager.DataSourceEngine.FindConnection(item.ID, item.GroupMain);

                    if (updatedItem != null)
                        result.Add(updatedItem);
                }
            }

            return new RefreshConnectionResult(refreshed, result.ToArray());
        }

        /// <summary>
        /// Defaults to CurrentUIEngine, while RefreshConnections defaults to DataSourceEngine. Null
        /// cached entries are skipped, and any entry whose DataSourceID differs is set to the
        /// current one.
        /// </summary>
        public static void RefreshDatasourceID(ConnectionEngine engine = null)
        {
            if (engine == null)
                engine = EngineCurrencyManager.CurrentUIEngine;

            engine.ConnectionsCache.Where(c => c != null && c.DataSourceID != ConnectionManager.DataSourceID).ForEach(c => c.DataSourceID = ConnectionManager.DataSourceID);
        }

        /// <summary>
        /// Order matters: going offline if the source is unavailable comes first, then settings are
        /// loaded, then policies are applied from those settings.
        /// </summary>
        public static void RefreshDataSourceSettings(ConnectionEngine engine = null)
        {
            if (engine == null)
                engine = DataSource.Engine;

            GoOfflineIfDataSourceIsNotAvailable(engine);
            LoadDataSourceSettingsFromDataSource(engine);
            DataSourceManager.ProcessDataSourceSettingsPolicies(engine, true);
        }

        /// <summary>
        /// Uses ordinal search: "a.b.c" with match "." and replacement "-" gives "a.b-c". An empty
        /// value or match returns the value unchanged, a null replacement counts as empty, and no
        /// match returns the value unchanged.
        /// </summary>
        public static string ReplaceLast(this string value, string match, string replacement)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(match))
                return value;

            if (replacement == null)
                replacement = string.Empty;

            int index = value.LastIndexOf(match, StringComparison.Ordinal);

            if (index < 0)
                return value;

            return value.Substring(0, index) + replacement + value.Substring(index + match.Length, value.Length - index - match.Length);
        }

        /// <summary>
        /// A new LoadedDataSourceID is assigned before the data source, group info, role and sync
        /// type caches are reset. dataSource defaults to the current DataSource.
        /// </summary>
        public static void ResetCache(BaseConnectionDataSource dataSource = null)
        {
            LoadedDataSourceID = Guid.NewGuid();


            if (dataSource == null)
                dataSource = DataSource;

            dataSource.ResetConnectionCache();
            GroupInfoManager.ResetCache();
            RoleManager.ResetCache();
            SyncTypeManager.Reset();
        }

        public static void ResetServerInfo()
        {
            DataSource.ResetServerInfoCache();
        }

        /// <summary>
        /// The engine is reset and filled with the new entries before DataSource.RestoreConnections
        /// receives the same array.
        /// </summary>
        public static void RestoreConnections(Connection[] newConnections, ConnectionEngine engine = null)
        {
            if (engine == null)
                engine = EngineCurrencyManager.CurrentUIEngine;

            engine.Reset(true, true, true);
            ConnectionManager.DoSetConnections(engine, newConnections);
            DataSource.RestoreConnections(newConnections);
        }

		#endregion

		/////////////////////////////////////////////////////////////////////////////////////////////////////
		#region Private Methods



		/////////////////////////////////////////////////////////////////////////////////////////////////////
		#endregion
	}
}

/*
 * Prepares connections before they are opened and detects when cached data-source state is out of
 * date. The preparation helpers handle several jobs: resolving jump hosts, rewriting host, domain
 * and user name fields, routing a connection through a gateway token, and choosing among alternate
 * hosts. Other helpers merge loaded connections into the engine's internal list and compare
 * passwords, permissions, security and session state. Many steps read shared state from
 * EngineCurrencyManager.DataSourceEngine, OptionManager.Options and OfflineManager.IsOffline. For
 * a jump, PrepareJumpConnection is called first: it calls FindJumpHost, opens or reuses the host,
 * and stores the target in parameter.Jump. Jump then reads that target and hands it to the host's
 * embedded view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Core;
using Core.Resources;
using Daldevel.Resources.Languages;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results.Rdp;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Managers;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    // ReSharper disable once InconsistentNaming
    public static partial class ConnectionManager
    {
        #region RefactoredMethods

        /// <summary>
        /// Resolves the entry that serves as jump host, or returns null when none applies. An
        /// OpenVpn VPN application takes precedence over every Jump setting: the host is looked up
        /// by VPN.ExistingSessionID. Note that FindConnection receives the raw ID strings here.
        /// </summary>
        private static Connection FindJumpHost(Connection connection)
        {
            if (connection.VPN.Application == VPNApplication.OpenVpn)
            {
                return EngineCurrencyManager.DataSourceEngine.FindConnection(connection.VPN.ExistingSessionID);
            }

            switch (connection.Jump.JumpType)
            {
                case JumpType.Group:
                    // Group mode walks the inherited groups in the reverse of the order
                    // GetInheritedGroups returns them. The first group that settles the question
                    // ends the search.
                    List<Connection> inheritedGroups = GroupConnectionTypeManager.GetInheritedGroups(connection, true).ToList();
                    inheritedGroups.Reverse();
                    foreach (Connection groupConnection in inheritedGroups)
                    {
                        // The jump-only override is applied to a clone, so the group object in the
                        // inherited list is not modified.
                        Connection clone = groupConnection.Clone(true, true);
                        ConnectionOverrideManager.ApplyOverride(clone, OverrideMode.JumpOnly, groupEditor: false);
                        // A group that is itself marked as a jump host is returned as the host, in
                        // its overridden clone form.
                        if (clone.MetaInformation.IsJumpHost)
                        {
                            return clone;
                        }

                        // Only a Group jump type defers to the next ancestor. ExistingConnection
                        // ends the search with a lookup, and any other type ends it with null,
                        // even if further ancestors define a jump.
                        switch (clone.Jump.JumpType)
                        {
                            case JumpType.Group:
                                continue;
                            case JumpType.ExistingConnection:
                                // A group that points back at the connection being opened yields
                                // null, so an entry is never resolved as its own jump host.
                                if (clone.Jump.ConnectionID.ToGuid() == connection.ID)
                                {
                                    return null;
                                }
                                return EngineCurrencyManager.DataSourceEngine.FindConnection(clone.Jump.ConnectionID);
                            default:
                                return null;
                        }
                    }
                    return null;
                case JumpType.ExistingConnection:
                    return EngineCurrencyManager.DataSourceEngine.FindConnection(connection.Jump.ConnectionID);
                default:
                    return null;
            }
        }

        // ReSharper disable once UnusedMember.Local
        private static void FormatAzureADUsername(Connection connection)
        {
            // The domain is folded into the user name and then HostDomain is cleared. For example,
            // user "jdoe" with domain "corp" becomes "jdoe@corp" and then ".\AzureAD\jdoe@corp". A
            // name already containing "AzureAD\" only gains the ".\" prefix when it lacks one. A
            // null connection is left alone.
            if (connection == null)
            {
                return;
            }

            var userName = connection.HostUserName.NullToEmpty();
            if (!userName.Contains("@"))
            {
                userName += "@" + connection.HostDomain;
            }

            connection.HostDomain = string.Empty;

            if (userName.Contains("AzureAD\\"))
            {
                if (userName.Contains(".\\"))
                {
                    connection.HostUserName = userName;
                }
                else
                {
                    connection.HostUserName = ".\\" + userName;
                }
            }
            else
            {
                connection.HostUserName = ".\\AzureAD\\" + userName;
            }
        }

        /// <summary>
        /// Returns the part before the first dot, so "srv01.corp.local" gives "srv01". Null, empty
        /// and dotless inputs are returned unchanged.
        /// </summary>
        private static string FromFQDN(string host)
        {
            if (string.IsNullOrEmpty(host) || !host.Contains("."))
            {
                return host;
            }

            int firstDotPosition = host.IndexOf(".", StringComparison.Ordinal);
            return host.Substring(0, firstDotPosition);
        }

        private static List<OfflineChange> GetOfflineEdits(ConnectionEngine engine)
        {
            // Offline data source settings are loaded first, because the offline change check
            // below depends on them.
            LoadDataSourceSettingsFromOfflineIfNotYetLoaded(engine);

            if (!OfflineManager.HasOfflineChanges(engine))
            {
                // Null rather than an empty list signals that there are no offline changes, so
                // callers must test for null.
                return null;
            }

            BusinessManager.ProfilerService.LogDebug("*** Has offline changes ***", ProfilerLevel.Loads);

            return OfflineManager.GetOfflineEdits(engine);
        }

        // ReSharper disable once UnusedMember.Local
        private static string GetPreConnectionBlob(Connection connection)
        {
            // Only RDP and Thincast yield a blob here. Every other type returns null, including
            // types that PrepareDaldevelGatewayVPN writes a blob into.
            switch (connection.ConnectionType)
            {
                case ConnectionType.RDP:
                    return connection.RDP.PreconnectionBlob;
                case ConnectionType.Thincast:
                    return connection.Terminal.PreConnectionBlob;
            }
            return null;
        }

        private static bool HasChanged(BaseConnectionDataSource dataSource)
        {
            try
            {
                // Treats the cache as stale when the session changed or when the engine holds no
                // connections, so an empty cache always counts as changed.
                LogConnectionCacheInfo(dataSource);
                // The check runs inside a disabler scope that is disposed even when the check
                // throws.
                using (new ResilientDatabaseConnectionHandlingDisabler())
                {
                    return dataSource.HasSessionChanged() || dataSource.Engine.Connections.IsNullOrEmpty();
                }
            }
            catch (Exception ex)
            {
                // A user cancel propagates to the caller. Any other failure is reported as
                // changed, which errs toward reloading.
                if (ErrorManager.IsException<UserCancelConnectionException>(ex)) { throw; }

                return true;
            }
        }

        private static bool HasConnectionOverridesChanged(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null)
            {
                return false;
            }

            try
            {
                return dataSource.HasConnectionOverridesChanged();
            }
            catch (Exception ex)
            {
                // Unlike HasChanged, a failure here is logged at debug level and reported as
                // unchanged. A user cancel still propagates.
                if (ErrorManager.IsException<UserCancelConnectionException>(ex)) { throw; }

                LogManager.LogDebug(ex);
                return false;
            }
        }

        private static bool HasSecurityChanged(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null)
            {
                return false;
            }

            // This check has side effects. When security changed, or the data source is going
            // online, the cache version is reset to MinVersion and engine security is reset before
            // returning true.
            if (dataSource.HasSecurityChanged() || dataSource.IsGoingOnline)
            {
                dataSource.ConnectionCacheVersion = BaseConnectionDataSource.MinVersion;
                dataSource.Engine.ResetSecurity();
                return true;
            }
            return false;
        }

        private static Connection[] InjectProtectedGroups(ConnectionEngine engine)
        {
            // Returns null when there is no engine or no internal list. Otherwise the result is
            // always an array copy of the list.
            if (engine?.InternalConnectionList == null)
            {
                return null;
            }

            Connection[] connectionList = engine.InternalConnectionList.ToArray();

            // Administrators and engines without a data source get the plain copy. Only other
            // users have protected groups injected by the data source.
            if (SecurityManager.IsAdministrator)
            {
                return connectionList;
            }

            if (engine.DataSource == null)
            {
                return connectionList;
            }

            return engine.DataSource.InjectProtectedGroups(connectionList);
        }

        private static bool IsPromptMode(OpenConnectionMode mode)
        {
            // Prompt mode covers PromptAll, PromptAllWithOpenCredentialsPreset and also
            // PromptNone. Every other mode returns false.
            if (mode == OpenConnectionMode.PromptAll)
            {
                return true;
            }

            if (mode == OpenConnectionMode.PromptAllWithOpenCredentialsPreset)
            {
                return true;
            }

            return mode == OpenConnectionMode.PromptNone;
        }

        private static void Jump(OpenConnectionParameter parameter, ConnectionResult connectionResult)
        {
            // Runs after the jump host's connection result exists, and forwards the target held in
            // parameter.Jump to the host's view. It exits silently on any null input, when jumping
            // is disabled in the data source settings, or when the result is not embedded.
            if (parameter == null)
            {
                return;
            }

            if (parameter.Jump == null)
            {
                return;
            }

            if (connectionResult == null)
            {
                return;
            }

            if (EngineCurrencyManager.DataSourceEngine.DataSourceSettings.DisableRdmAgentAndJump)
            {
                return;
            }

            if (!(connectionResult is EmbeddedConnectionResult embeddedConnectionResult))
            {
                return;
            }

            // Unless the host requires a new session per jump, the existing host session is
            // brought to focus when it can be.
            if (!embeddedConnectionResult.Connection.MetaInformation.JumpForceNewSession)
            {
                if (CanFocusConnection(embeddedConnectionResult.Connection))
                {
                    FocusConnection(embeddedConnectionResult.Connection);
                }
            }

            if (EmbeddedViewService.GetEmbeddedView(embeddedConnectionResult) is IJumpView iJumpView)
            {
                // Targets with AutoDetect type are not registered as opened connections. Other
                // targets are tracked as a JumpedConnectionResult keyed by the jump command ID,
                // wrapping the host's result.
                if (parameter.Jump.ConnectionType != ConnectionType.AutoDetect)
                {
                    OpenedConnectionManager.AddOpenedConnection(new ConnectionWatcher(new JumpedConnectionResult(parameter.Jump.JumpCommand.ID.ToGuid(), parameter.Jump.ConnectionType, parameter.Jump, parameter.Mode, connectionResult), null));
                }
                iJumpView.Jump(parameter.Jump);
            }
            else
            {
                // A view without jump support, as in the legacy RDP engine, only produces a
                // warning, and the target is not opened.
                UIService.ShowWarningMessage(MsgResources.CantJumpThroughRDPLegacyEngineSession);
            }
        }

        private static void MergeWithList(ConnectionEngine engine, Connection connection, bool mergeToOffline, bool cleanup = false, IReadOnlyDictionary<Guid, List<Connection>> connectionDictionary = null)
        {
            // Merges one loaded connection into engine.InternalConnectionList. A null connection
            // is ignored.
            if (connection == null)
            {
                return;
            }

            // Merger connection in memory datasource
            List<Connection> connectionsToRemoveFromList;

            if (connectionDictionary != null)
            {
                // With a precomputed dictionary, the stale entries come from a lookup by ID and
                // the cleanup flag is ignored. An ID with no entry means nothing is removed.
                connectionsToRemoveFromList = connectionDictionary.ContainsKey(connection.ID) ? connectionDictionary[connection.ID] : new List<Connection>();
            }
            else
            {
                // Without a dictionary the list is scanned. Because cleanup is part of the
                // predicate, nothing is selected for removal when cleanup is false.
                connectionsToRemoveFromList = engine.InternalConnectionList.List.Where(c => c != null && c.ID == connection.ID && cleanup).ToList();
            }

            // Action None adds the connection. For any other action, a group only has its
            // contained connections removed, and a non-group is neither added nor removed here.
            if (connection.IntelligentCacheAction == IntelligentCacheAction.None)
            {
                engine.InternalConnectionList.Add(connection);
            }
            else if (ConnectionDefinitionManager.IsGroupType(connection))
            {
                RemoveConnectionsInGroup(connection, engine.InternalConnectionList);
            }

            // Stale entries are removed and disposed after the add. For example, ID X with action
            // None and a dictionary mapping X to [old] leaves the new object in the list, with old
            // removed and disposed.
            connectionsToRemoveFromList.ForEach(c =>
            {
                if (c == null)
                {
                    return;
                }
                engine.InternalConnectionList.Remove(c);
                c.Dispose();
            });

            //When the datasource goes online and the cache connection is not found in the offline datasource, we need to save it into the offline datasource
            if (mergeToOffline)
            {
                // The offline merge runs before a Remove-action connection is disposed, so
                // OfflineManager still receives a live object.
                OfflineManager.Merge(engine, connection);
            }

            if (connection.IntelligentCacheAction == IntelligentCacheAction.Remove)
            {
                connection.Dispose();
            }
        }

        private static string NextIncrementalName(string name)
        {
            // Takes the rightmost run of digits and increments it while keeping its width. For
            // example, "Server009" gives "009", length 3, value 10, format "D3" and "010".
            // "Host99" gives 100, and the width grows to three digits.
            string numbersPart = Regex.Match(name, @"\d+", RegexOptions.RightToLeft).Value;
            int length = numbersPart.Length;

            if (int.TryParse(numbersPart, out int value))
            {
                value++;
                return ReplaceLast(name, numbersPart, value.ToString("D" + length));
            }
            // A name with no digits, or with digits too large for an int, gets the configured
            // duplicate suffix appended instead.
            return name + OptionManager.Options.DuplicateEntryStartAtFormat;
        }

        private static bool PasswordHasChanged(Connection connection, Connection original)
        {
            // A missing connection on either side never counts as a change.
            if (connection == null || original == null)
            {
                return false;
            }

            // Both passwords are normalised to empty, so null versus "" is not a change. Otherwise
            // the comparison is exact and case-sensitive.
            var res = ExtractPassword(original).NullToEmpty();
            var resold = ExtractPassword(connection).NullToEmpty();

            return res != resold;
        }

        private static bool PermissionHasChanged(Connection connection, Connection originalConnection)
        {
            if (connection == null || originalConnection == null)
            {
                return false;
            }
            // Permission stamps are compared ordinally, ignoring case.
            return string.Compare(
                       connection.Security.GetPermissionStamp(),
                       originalConnection.Security.GetPermissionStamp(),
                       StringComparison.OrdinalIgnoreCase
                   ) != 0;
        }

        private static bool PingForVPN(Connection connection, ref VpnResult vpnResult)
        {
            // With no resolvable host, no ping is attempted and false is returned. vpnResult is
            // left untouched in that case.
            if (string.IsNullOrEmpty(ConnectionTypeManager.GetHost(connection, false)))
            {
                LogManager.LogInfo(MsgResources.UnableToDetectTheHostAvailability);
                return false;
            }

            bool isOnline = false;

            // A lambda cannot capture a ref parameter, so the result goes through a local and is
            // copied back after ShowWaitProgress returns.
            var vpnResultLocal = vpnResult;

            UIService.ShowWaitProgress(MsgResources.PingForVPN, () =>
            {
                ApplicationManager.DoEvents();

                var parameter = connection.ToVPNIsOnlineParameter();
                using (DebugStopwatchManager.Create($"PingManager.IsOnline: {parameter.Method}", true, ProfilerLevel.TraceVerbose, false))
                {
                    isOnline = PingManager.IsOnline(parameter);

                    if (isOnline)
                    {
                        // VPN group info is gathered only when the ping succeeds. Otherwise
                        // vpnResult keeps its incoming value.
                        vpnResultLocal = connection.AddVPNGroupInfoAfterPing();
                    }
                }
            });

            vpnResult = vpnResultLocal;

            return isOnline;
        }

        private static bool PrepareAlternateHost(Connection newConnection)
        {
            // The candidate list is the expanded HostFull, when it is not empty, followed by each
            // expanded alternate entry split on CRLF, with empty segments kept. For example,
            // HostFull "a" and an alternate entry "b\r\nc" give ["a","b","c"].
            List<string> alternateHostList = new List<string>();

            var hostFullReplaced = VariableManager.ReplaceVariables(newConnection.HostFull, newConnection);
            if (!string.IsNullOrEmpty(hostFullReplaced))
            {
                alternateHostList.Add(hostFullReplaced);
            }

            foreach (var host in newConnection.AlternateHostList)
            {
                alternateHostList.AddRange(VariableManager.ReplaceVariables(host, newConnection).Split(new[] { "\r\n" }, StringSplitOptions.None));
            }

            // Fewer than two candidates means nothing to choose from, so the method succeeds
            // unchanged. The exception is Prompt mode with custom hosts allowed, where the user
            // may still type a host.
            if (alternateHostList.Count < 2)
            {
                if (newConnection.AlternateHostMode != AlternateHostMode.Prompt ||
                    !newConnection.AlternateHostAllowCustomHost)
                {
                    return true;
                }
            }

            switch (newConnection.AlternateHostMode)
            {
                case AlternateHostMode.PingReverse:
                case AlternateHostMode.PingReverseParallel:
                    PingConnectionMethod method = PingConnectionMethod.ICMP;
                    // PingReverseParallel probes over TCPIP and PingReverse over ICMP. An empty
                    // result leaves HostFull as it was.
                    if (newConnection.AlternateHostMode == AlternateHostMode.PingReverseParallel)
                    {
                        method = PingConnectionMethod.TCPIP;
                    }
                    string result = PingManager.IsOnlineAlternateHostList(newConnection, alternateHostList, method);
                    if (!string.IsNullOrEmpty(result))
                    {
                        newConnection.HostFull = result;
                    }
                    break;

                case AlternateHostMode.Prompt:
                    string hostToUse = UIService.ShowSelectFromAlternateHostList(alternateHostList.ToArray());
                    // An empty selection from the prompt returns false, which tells the caller not
                    // to open the connection.
                    if (string.IsNullOrEmpty(hostToUse))
                    {
                        return false;
                    }
                    newConnection.HostFull = hostToUse;
                    break;
            }
            // Other modes leave the host unchanged and succeed.
            return true;
        }

        private static Connection[] PrepareConnectionList(ConnectionEngine engine, Connection[] connectionList, bool mergeMode = true)
        {
            // Null and empty lists are returned as given. For a non-empty list, engine.DataSource
            // must not be null, because it is read without a check.
            if (connectionList == null || connectionList.Length == 0)
            {
                return connectionList;
            }

            connectionList = ProcessMultiGroups(connectionList);

            //If we are loading a private vault only, OR this datasource is set to be a private
            if (engine.DataSource.PrivateVaultMode)
            {
                // In private vault mode each connection is stamped with the engine's repository ID
                // and marked private, along with its children. The list is then returned without
                // security filtering.
                foreach (var connection in connectionList)
                {
                    connection.RepositoryID = engine.RepositoryID;
                    connection.IsPrivate = true;
                    var children = connection.Children;
                    if (children == null)
                    {
                        continue;
                    }
                    children.Where(c => !c.IsPrivate).ForEach(c =>
                    {
                        c.IsPrivate = true;
                    });
                }
                return connectionList;
            }

            // In merge mode while online, the list is returned unfiltered. Filtering runs when
            // offline or when mergeMode is false, in this order: data source security, role
            // security, then data source filters.
            if (mergeMode && !OfflineManager.IsOffline)
            {
                return connectionList;
            }

            connectionList = FilterSecurity(engine.DataSource, connectionList, OfflineManager.IsOffline);
            connectionList = SecurityRoleManager.FilterSecurity(connectionList);
            connectionList = ApplyDataSourceFilters(engine.DataSource, connectionList);
            return connectionList;
        }

        private static void PrepareConnectionPrivateAttachment(Connection connection)
        {
            if (connection?.EmbeddedDataInfo == null)
            {
                return;
            }

            // SubType is always copied, even when no data ends up copied.
            connection.OfflineEmbeddedDataInfo.SubType = connection.EmbeddedDataInfo.SubType;

            // Inline data is used only when there is no path. A path that does not exist on disk
            // leaves the offline data unset.
            if (string.IsNullOrEmpty(connection.EmbeddedDataInfo.Path) && connection.EmbeddedDataInfo.Data != null)
            {
                connection.OfflineEmbeddedDataInfo.Data = connection.EmbeddedDataInfo.Data;
            }
            else
            {
                if (File.Exists(connection.EmbeddedDataInfo.Path))
                {
                    connection.OfflineEmbeddedDataInfo.Path = connection.EmbeddedDataInfo.Path;
                    connection.OfflineEmbeddedDataInfo.Data = connection.EmbeddedDataInfo.Path.ReadAllBytes();
                }
            }
        }

        private static void PrepareDefaultOptions(Connection connection)
        {
            // Only RDP entries are changed. When the global RDP display mode is Fullscreen, the
            // entry keeps its own display mode and monitor.
            if (connection.ConnectionType != ConnectionType.RDP)
            {
                return;
            }

            if (OptionManager.Options.RDPDisplayMode != ConnectionDisplayMode.Fullscreen)
            {
                connection.DisplayMode = OptionManager.Options.RDPDisplayMode;
                connection.DisplayMonitor = OptionManager.Options.RDPDisplayMonitor;
            }
        }

        /// <summary>
        /// Gets a gateway token and rewrites the connection to go through the gateway. The original
        /// host and port are saved in connection.DaldevelGateway first. Every failure shows an
        /// error and returns false, so the caller must not open the connection then.
        /// </summary>
        public static bool PrepareDaldevelGatewayVPN(Connection connection, BaseConnectionDataSource dataSource, Guid? gatewayID = null)
        {
            if (!IsSupportedByDaldevelGateway(connection.ConnectionType))
            {
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToConnectWithDaldevelGatewayX, MsgResources.ThisEntryTypeIsNotSupported));
                return false;
            }

            if (!dataSource.DaldevelGateway.IsSupported)
            {
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToConnectWithDaldevelGatewayX, MsgResources.ThisDatasourceDoesNotSupportDaldevelGatewayOrDaldevelGatewayIsNotEnabled));
                return false;
            }

            DaldevelGatewayToken tokenResponse;
            try
            {
                // In Prompt alternate-host mode, the already chosen host and port are passed to
                // token generation. Otherwise null is passed.
                var jumpHostname = connection.AlternateHostMode == AlternateHostMode.Prompt ? connection.HostWithPort : null;

                // If the GatewayID is null it will select the best gateway according to the branch rules
                if (gatewayID == null)
                {
                    (tokenResponse, string errorMessage) = dataSource.DaldevelGateway.GenerateToken(connection, jumpHostname);
                    // A null token carries the reason in errorMessage. The same handling follows
                    // when a specific gateway is requested.
                    if (tokenResponse == null)
                    {
                        UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToConnectWithDaldevelGatewayX, errorMessage));
                        return false;
                    }
                }
                else
                {
                    (tokenResponse, string errorMessage) = dataSource.DaldevelGateway.GenerateToken(connection, gatewayID.Value, jumpHostname);
                    if (tokenResponse == null)
                    {
                        UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToConnectWithDaldevelGatewayX, errorMessage));
                        return false;
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions from token generation are logged silently and shown to the user, and
                // the connection is not opened.
                LogManager.LogSilentErrorWithoutErrorHandling(exception);
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToConnectWithDaldevelGatewayX, exception.Message));
                return false;
            }

            // A token without a gateway URL is rejected, even though only GatewayHost and
            // GatewayPort are applied below.
            if (tokenResponse.GatewayUrl == null)
            {
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToConnectWithDaldevelGatewayX, MsgResources.TheTokensGatewayURLIsInvalid));
                return false;
            }

            if (connection.ConnectionType == ConnectionType.WebBrowser)
            {
                // Web entries are accepted only with the WebBrowserApplication.Chrome value. This
                // method does not rewrite their host, and they return true unchanged.
                if (connection.WebBrowserApplication != WebBrowserApplication.Chrome)
                {
                    UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToConnectWithDaldevelGatewayX, MsgResources.WebsiteViaGatewayNeedsChrome));
                    return false;
                }
            }
            else if (connection.ConnectionType == ConnectionType.PowerShell && connection.PowerShell.RemoteConsoleConnectionMode != PowerShellRemoteConsoleConnectionMode.Embedded)
            {
                // Gateway connection not supported with this remote PowerShell mode.
            }
            else // all connections types using the preconnection blob
            {
                // The original host and port must be saved before SetHost overwrites them. The RDP
                // branch below reads the saved host back.
                connection.DaldevelGateway.Host = connection.Host;
                connection.DaldevelGateway.Port = connection.HostPort.ToString();

                connection.SetHost(tokenResponse.GatewayHost);
                connection.HostPort = tokenResponse.GatewayPort;

                switch (connection.ConnectionType)
                {
                    case ConnectionType.RDP:
                        // For RDP, the token becomes the preconnection blob and the server name
                        // stays the original host. The KDC proxy is replaced only when the token
                        // provides one.
                        connection.RDP.PreconnectionBlob = tokenResponse.Token;
                        connection.RDP.UserSpecifiedServerName = connection.DaldevelGateway.Host;
                        if (!string.IsNullOrEmpty(tokenResponse.KdcProxyUrl))
                        {
                            connection.RDP.KDCProxyName = tokenResponse.KdcProxyUrl;
                        }
                        break;
                    case ConnectionType.Thincast:
                        connection.Terminal.PreConnectionBlob = tokenResponse.Token;
                        break;
                    case ConnectionType.PowerShell:
                        connection.PowerShell.PreConnectionBlob = tokenResponse.Token;
                        break;
                    case ConnectionType.FTP:
                        connection.Ftp.PreConnectionBlob = tokenResponse.Token;
                        break;
                    case ConnectionType.Scp:
                        connection.Scp.PreConnectionBlob = tokenResponse.Token;
                        break;
                    case ConnectionType.VNC:
                    case ConnectionType.AppleRemoteDesktop:
                        connection.VNC.PreConnectionBlob = tokenResponse.Token;
                        break;
                    default:
                        // Types without a blob field only log this message. They still return true
                        // with the host and port redirected to the gateway.
                        LogManager.LogDebug($"Could not set a preconnection blob on {connection.ConnectionType}", DebugLevel.Debug);
                        break;
                }
            }
            return true;
        }

        private static void PrepareDomainOverride(Connection connection)
        {
            // Nothing happens when no override is configured or the host is empty.
            if ((!connection.DomainHostOverride && connection.DomainOverrideType == DomainOverrideType.None) || string.IsNullOrEmpty(connection.Host))
            {
                return;
            }

            // The DomainHostOverride flag takes precedence over DomainOverrideType. An IP literal
            // cannot supply a machine name, so an error is logged and shown and the domain is left
            // unchanged.
            if (connection.DomainHostOverride || connection.DomainOverrideType == DomainOverrideType.HostName)
            {
                if (System.Net.IPAddress.TryParse(connection.Host, out _))
                {
                    string message = MsgResources.ConnectionThisEntryWasConfiguredForOverridingTheDomainWithTheMachineNameYetWeAreUnableToResolveTheIPAddressIntoAName;
                    LogManager.LogSilentError($"{message} - {connection.NameExpanded}");
                    UIManager.ShowErrorMessage(message);
                    return;
                }

                // The resolved name is cut at its first dot. For example, "srv01.corp.local" sets
                // HostDomain to "srv01". An empty result keeps the current domain.
                string machineName = FromFQDN(PingManager.GetHostName(connection.Host));
                if (!string.IsNullOrEmpty(machineName))
                {
                    connection.HostDomain = machineName;
                }
            }
            else if (connection.DomainOverrideType == DomainOverrideType.Override)
            {
                // In every branch, an empty source value leaves HostDomain unchanged rather than
                // clearing it.
                if (!string.IsNullOrEmpty(connection.MetaInformation.Domain))
                {
                    connection.HostDomain = connection.MetaInformation.Domain;
                }
            }
            else if (connection.DomainOverrideType == DomainOverrideType.Username)
            {
                string domain = DomainManager.GetDomain(connection.HostUserName);
                if (!string.IsNullOrEmpty(domain))
                {
                    connection.HostDomain = domain;
                }
            }
        }

        private static void PrepareGateway(Connection connection)
        {
            if (!IsSupportedByDaldevelGateway(connection.ConnectionType))
            {
                return;
            }

            // The credential ID is captured before InjectGateway runs. It then resolves the
            // gateway credentials in Preset mode.
            if (!string.IsNullOrEmpty(connection.VPN.ExistingGatewayID))
            {
                string credentialGuid = connection.VPN.VPNCredentialConnectionID;
                RDPManager.InjectGateway(connection, connection.VPN.ExistingGatewayID);
                connection.PrepareCredentials(credentialGuid, CredentialRepositoryDestination.Gateway, null, CredentialResolveMode.Preset, null, null, null);
            }

            // The RDP settings are read here whatever the connection type. Gateway usage switches
            // to auto-detect only when ping is enabled and the host answers.
            if (!connection.RDP.PingForGateway)
            {
                return;
            }

            if (!PingManager.IsOnline(connection.ToIsOnlineParameter()))
            {
                return;
            }

            connection.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.UseGatewaySettings;
            connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.AutoDetect;
        }

        private static bool PrepareJumpConnection(Connection connection, OpenConnectionParameter parameter, out ConnectionResult result)
        {
            // Returns true when the open has been taken over, with result holding the jump host's
            // connection result. False means the caller opens the entry normally.
            result = null;

            if (EngineCurrencyManager.DataSourceEngine.DataSourceSettings.DisableRdmAgentAndJump)
            {
                return false;
            }

            if (!connection.IsJump)
            {
                return false;
            }

            Connection jumpHost = FindJumpHost(connection);

            // Only RDP jump hosts are supported. Any other host type falls back to a normal open.
            if (jumpHost == null || jumpHost.ConnectionType != ConnectionType.RDP)
            {
                return false;
            }

            // The jump type is cleared on the target and on the host clone before the host is
            // opened with the same parameter, which now carries the target in parameter.Jump for
            // Jump to read.
            connection.Jump.JumpType = JumpType.None;

            jumpHost = jumpHost.Clone(true, false);
            jumpHost.Jump.JumpType = JumpType.None;

            parameter.Mode = OpenConnectionMode.Normal;
            parameter.Jump = connection;
            connection.JumpCommand.ParentConnection = jumpHost;
            connection.JumpCommand.DataSourceID = DataSourceID;

            // For a same-platform gateway, the gateway entry is prepared with preset credentials.
            // It takes this entry's close, mode and group options, and its VPN settings then
            // replace this entry's VPN.
            if (connection.VPN.Application == VPNApplication.SamePlatformGateway)
            {
                if (!string.IsNullOrEmpty(connection.VPN.ExistingSessionID))
                {
                    Connection gatewayConnection = EngineCurrencyManager.DataSourceEngine.FindConnection(connection.VPN.ExistingSessionID);

                    if (gatewayConnection != null)
                    {
                        gatewayConnection = Prepare(gatewayConnection, true, false, true, true, true, false, CredentialResolveMode.Preset, null);
                        gatewayConnection.VPN.Enabled = true;
                        gatewayConnection.VPN.AutoClose = connection.VPN.AutoClose;
                        gatewayConnection.VPN.CloseMode = connection.VPN.CloseMode;
                        gatewayConnection.VPN.Mode = connection.VPN.Mode;
                        gatewayConnection.VPN.VPNGroupName = connection.VPN.VPNGroupName;
                        connection.VPN = gatewayConnection.VPN;
                    }
                }
            }

            // A forced new session makes the host allow multiple connections and always opens it
            // anew. An OpenVpn entry must pass CheckOpenVPNJumpHost, or the method returns false.
            if (jumpHost.MetaInformation.JumpForceNewSession)
            {
                jumpHost.MetaInformation.AllowMultipleConnections = DefaultBoolean.True;
                if (connection.VPN.Application == VPNApplication.OpenVpn)
                {
                    if (CheckOpenVPNJumpHost(connection))
                    {
                        result = OpenConnection(jumpHost, parameter, null);
                        return true;
                    }

                    return false;
                }

                result = OpenConnection(jumpHost, parameter, null);
                return true;
            }

            // Without a forced new session, an RDP session of the host that is already open is
            // reused as the result, skipping the OpenVpn check.
            ConnectionWatcher connectionWatcher = OpenedConnectionManager.FindByConnectionType(jumpHost.ID, ConnectionType.RDP);
            if (connectionWatcher != null)
            {
                result = connectionWatcher.ConnectionResult;
                return true;
            }

            if (connection.VPN.Application == VPNApplication.OpenVpn)
            {
                if (CheckOpenVPNJumpHost(connection))
                {
                    result = OpenConnection(jumpHost, parameter, null);
                    return true;
                }

                return false;
            }

            result = OpenConnection(jumpHost, parameter, null);
            return true;
        }
        #endregion
    }
}

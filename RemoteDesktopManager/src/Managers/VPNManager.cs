/*
 * Keeps a static registry of VPN type descriptors and the openers they create, and opens and
 * closes VPNs for connections through those openers. The static constructor registers the built-in
 * descriptors, and add-ons join later through RegisterAddOn. Lookups by application and sub-type
 * return the first match in registration order. OpenVPN checks execute permissions, prepares
 * credentials and an optional dynamic port, calls the opener, then counts group members, waits for
 * the tunnel to settle and may start an auto-close timer. CloseVPN releases group references
 * first, and only closes the tunnel itself when the last reference goes or the close is forced.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.VPNOpeners;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;
using System.Windows.Forms;
using System.Threading.Tasks;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public static class VPNManager
	{
		/// <summary>
		/// Kept in registration order; Find walks it front to back, so for two descriptors with the
		/// same application and sub-type the earlier one wins.
		/// </summary>
		private static readonly List<VPNTypeDescriptor> descriptors = new List<VPNTypeDescriptor>();
		/// <summary>
		/// Holds one opener per registered descriptor whose CreateOpener returned non-null, so a
		/// descriptor can exist with no opener and FindOpener then returns null for it.
		/// </summary>
		private static readonly List<VPNOpener> openers = new List<VPNOpener>();
		/// <summary>
		/// Holds one entry per opening with CloseConnectionAfterTime above zero; entries leave on
		/// close, on a Cancel answer to the auto-close prompt, or through Clear.
		/// </summary>
		private static readonly List<VPNAutoCloseTimerInfo> vpnAutoCloseTimerInfoList = new List<VPNAutoCloseTimerInfo>();
		/// <summary>
		/// Holds one entry per VPN group name, with a reference count of connections sharing that
		/// group's tunnel.
		/// </summary>
		private static readonly List<VPNGroupInfo> vpnGroupInfos = new List<VPNGroupInfo>();
		/// <summary>
		/// Nesting depth of BeginUpdate and EndUpdate calls, kept at zero or above.
		/// </summary>
		private static int beginUpdate = 0;
		private static List<KeyValuePair<Guid, Connection>> openedVpnConnectionsWithLinkedDataSourceIDs = new List<KeyValuePair<Guid, Connection>>();
		private static List<Guid> vpnOpenedOnFirstConnectDataSourceIDs = new List<Guid>();

		/// <summary>
		/// Registration order here decides which descriptor Find and FindOpener return when the
		/// application and sub-type pair repeats.
		/// </summary>
		static VPNManager()
		{			
			RegisterDescriptor(new ExistingSessionVPNTypeDescriptor());
            RegisterDescriptor(new ExistingGatewayVPNTypeDescriptor());
			RegisterDescriptor(new JumpHostVPNTypeDescriptor());
			RegisterDescriptor(new ExistingSSHVPNTypeDescriptor());
			RegisterDescriptor(new ExistingProxyTunnelVPNTypeDescriptor());
            RegisterDescriptor(new MicrosoftVPNTypeDescriptor());
            RegisterDescriptor(new CustomVPNTypeDescriptor());
			RegisterDescriptor(new CiscoVPNTypeDescriptor());
			RegisterDescriptor(new SonicWallVPNTypeDescriptor());
			RegisterDescriptor(new AppleVPNTypeDescriptor());
            RegisterDescriptor(new NativeSshVPNTypeDescriptor());
			RegisterDescriptor(new ProxyTunnelVPNTypeDescriptor());
			RegisterDescriptor(new VPNLinkTypeDescriptor());
            RegisterDescriptor(new DaldevelGatewayVPNTypeDescriptor());
        }

		/// <summary>
		/// Returns a new array, so callers cannot add or remove registry entries through it.
		/// </summary>
		public static VPNTypeDescriptor[] Descriptors
		{
			get { return descriptors.ToArray(); }
		}

		/// <summary>
		/// Returns the live list itself, and the setter replaces it, so anyone still holding the
		/// old list stops seeing later changes.
		/// </summary>
		public static List<KeyValuePair<Guid, Connection>> OpenedVpnConnectionsWithLinkedDataSourceIDs
		{
			get { return openedVpnConnectionsWithLinkedDataSourceIDs; }
			set { openedVpnConnectionsWithLinkedDataSourceIDs = value; }
		}

		public static List<Guid> VpnOpenedOnFirstConnectDataSourceIDs
		{
			get { return vpnOpenedOnFirstConnectDataSourceIDs; }
			set { vpnOpenedOnFirstConnectDataSourceIDs = value; }
		}

		/// <summary>
		/// Lets a connection join a group whose tunnel is already open: it bumps the count and
		/// hands back the group's stored result. It returns null when the connection is not grouped
		/// or no open group has that name. A later CloseVPN takes the count back down.
		/// </summary>
		public static VpnResult AddVPNGroupInfoAfterPing(Connection connection)
		{
			if (connection == null || String.IsNullOrEmpty(connection.VPN.VPNGroupName))
			{
				return null;
			}

			VPNGroupInfo vpnGroupInfos = GetVpnGroupInfo(connection.VPN.VPNGroupName);

			if (vpnGroupInfos == null)
			{
				return null;
			}

			// For example, a count of 1 becomes 2, so the next non-forced CloseVPN only drops it
			// back to 1 instead of closing the tunnel.
			vpnGroupInfos.Count = vpnGroupInfos.Count + 1;
			return vpnGroupInfos.VpnResult;
		}

		/// <summary>
		/// Each inherited group with a real VPN mode replaces the connection's VPN, so the last
		/// qualifying group in the order GetInheritedGroups returns wins. None and NativeSsh groups
		/// are skipped.
		/// </summary>
		public static void ApplyInheritedVPN(Connection connection)
		{
			Connection[] parentGroups = GroupConnectionTypeManager.GetInheritedGroups(connection, true);
			foreach (Connection c in parentGroups)
			{
				if (c.VPN.Mode != VPNMode.None && c.VPN.Mode != VPNMode.NativeSsh)
				{
					connection.VPN = c.VPN.Clone();
				}
			}
		}
        
		/// <summary>
		/// Paired with EndUpdate; each call raises the nesting depth by one.
		/// </summary>
		public static void BeginUpdate()
		{
			beginUpdate++;
		}

		/// <summary>
		/// A grouped connection only releases its reference while others still share the tunnel.
		/// For example, with a count of 3, two non-forced closes leave 1 and the third removes the
		/// group and closes. forceClose skips the count and always proceeds to the real close.
		/// </summary>
		public static bool CloseVPN(Connection connection, bool forceClose = false)
		{
			if (connection == null)
			{
				return false;
			}

			VPNConnection vpnConnection = connection.VPN;
			if (!String.IsNullOrEmpty(vpnConnection.VPNGroupName))
			{
				VPNGroupInfo vpnGroupInfos = GetVpnGroupInfo(vpnConnection.VPNGroupName);

				// An untracked group is treated as already closed and reports success without
				// touching the opener.
				if (vpnGroupInfos == null && !forceClose)
				{
					return true;
				}

				if (vpnGroupInfos != null && vpnGroupInfos.Count > 1 && !forceClose)
				{
					vpnGroupInfos.Count = vpnGroupInfos.Count - 1;
					return true;
				}

				// Reached when the count is 1 or the close is forced; the next OpenVPN for this
				// name creates a fresh entry with a count of 1.
				VPNManager.vpnGroupInfos.Remove(vpnGroupInfos);
			}

            VPNOpener vpnOpener = VPNManager.FindOpener(vpnConnection.Application, vpnConnection.ApplicationSubType);			

			if (vpnOpener == null)
			{
				return false;
			}

			BeforeVpnClose(connection);
			bool result = vpnOpener.Close(vpnConnection.VPNName, connection);

			if (result)
			{
				LogManager.LogVPNClosed(connection, connection);

				// Walks backwards because entries are removed inside the loop; a forward walk
				// would skip the element that follows each removal.
				for (int i = VPNManager.vpnAutoCloseTimerInfoList.Count - 1; i >= 0; i--)
				{
					VPNAutoCloseTimerInfo vpnAutoCloseTimerInfo = VPNManager.vpnAutoCloseTimerInfoList[i];
					if (vpnAutoCloseTimerInfo.VPNConnection.ID != connection.ID)
					{
						continue;
					}

					VPNManager.vpnAutoCloseTimerInfoList.Remove(vpnAutoCloseTimerInfo);
					vpnAutoCloseTimerInfo.Clear();
				}

				// GoOnlineOnDisconnectDelay is in seconds, scaled to milliseconds. GoOnline runs
				// in a continuation, so CloseVPN returns before the switch back online happens.
				if (OfflineManager.IsOffline && vpnConnection.GoOnlineOnDisconnect)
				{
					//Adding a delay to ensure we correctly connect to the good database after closing the VPN
					Task.Delay(vpnConnection.GoOnlineOnDisconnectDelay * 1000).ContinueWith(x =>
					{
						OfflineManager.GoOnline();
					});
				}

				AfterVpnClose(connection);
			}

			return result;
		}

		/// <summary>
		/// Unlike the Connection overload, the connection may be null here. Going online happens at
		/// once with no delay, and AfterVpnClose runs even when the opener's Close fails.
		/// </summary>
		public static bool CloseVPN(VpnResult vpnResult, bool forceClose = false)
		{
			VPNOpener vpnOpener = VPNManager.FindOpener(vpnResult.Application, vpnResult.ApplicationSubType);
			if (vpnOpener == null)
			{
				return false;
			}

			Connection connection = vpnResult.VPNConnection;

			if (connection != null && !String.IsNullOrEmpty(connection.VPN.VPNGroupName))
			{
				VPNGroupInfo vpnGroupInfos = GetVpnGroupInfo(connection.VPN.VPNGroupName);

				if (vpnGroupInfos == null && !forceClose)
				{
					return true;
				}

				if (vpnGroupInfos != null && vpnGroupInfos.Count > 1 && !forceClose)
				{
					vpnGroupInfos.Count = vpnGroupInfos.Count - 1;
					return true;
				}

				VPNManager.vpnGroupInfos.Remove(vpnGroupInfos);
			}

			BeforeVpnClose(connection);
			bool result = vpnOpener.Close(vpnResult.Name, connection);

			if (result)
			{
				// The log names the result's owner, not the VPN connection, as the entry that
				// closed.
				LogManager.LogVPNClosed(vpnResult.Owner, connection);

				for (int i = VPNManager.vpnAutoCloseTimerInfoList.Count - 1; i >= 0; i--)
				{
					VPNAutoCloseTimerInfo vpnAutoCloseTimerInfo = VPNManager.vpnAutoCloseTimerInfoList[i];

					// Timers are matched against the owner's ID; with no connection, no timer is
					// removed.
					if (connection == null || vpnAutoCloseTimerInfo.VPNConnection.ID != vpnResult.Owner.ID)
					{
						continue;
					}

					VPNManager.vpnAutoCloseTimerInfoList.Remove(vpnAutoCloseTimerInfo);
					vpnAutoCloseTimerInfo.Clear();
				}

				if (OfflineManager.IsOffline && connection != null && connection.VPN.GoOnlineOnDisconnect)
				{
					OfflineManager.GoOnline();
				}
			}

			AfterVpnClose(connection);
			return result;
		}

		/// <summary>
		/// Extra calls leave the depth at zero, so a surplus EndUpdate cannot push it negative.
		/// </summary>
		public static void EndUpdate()
		{
			beginUpdate--;
			if (beginUpdate < 1)
			{
				beginUpdate = 0;
			}
		}

		/// <summary>
		/// Null and empty sub-types compare equal through NullToEmpty, so a descriptor with a null
		/// sub-type matches a request for "". The first match in registration order is returned.
		/// </summary>
		public static VPNTypeDescriptor Find(VPNApplication vpnApplication, String applicationSubType)
		{
			foreach (VPNTypeDescriptor descriptor in descriptors)
			{
				if (descriptor.Application == vpnApplication &&
				    StringUtils.NullToEmpty(descriptor.ApplicationSubType) == StringUtils.NullToEmpty(applicationSubType))
				{
					return descriptor;
				}
			}

			return null;
		}

		/// <summary>
		/// Collects each distinct non-empty group name in first-seen order using exact string
		/// equality. A null or empty input gives an empty array, not null.
		/// </summary>
		public static String[] GetAllVPNGroupName(Connection[] connections)
		{
			if (ArrayUtils.IsNullOrEmpty(connections))
			{
				return new string[0];
			}

			List<string> result = new List<string>();

			foreach (Connection connection in connections)
			{
				string vpnGroupName = connection.VPN.VPNGroupName;

				if (!String.IsNullOrEmpty(vpnGroupName) && !result.Exists(s => s == vpnGroupName))
				{
					result.Add(vpnGroupName);
				}
			}

			return result.ToArray();
		}

		/// <summary>
		/// Gathers the opened connections that every descriptor reports; descriptors returning null
		/// or empty arrays add nothing.
		/// </summary>
		public static OpenedConnection[] GetOpenedConnections()
		{
			List<OpenedConnection> result = new List<OpenedConnection>();
			foreach (VPNTypeDescriptor descriptor in descriptors)
			{
				OpenedConnection[] openedConnections = descriptor.GetOpenedConnections();

				if (!ArrayUtils.IsNullOrEmpty(openedConnections))
				{
					result.AddRange(openedConnections);
				}
			}

			return result.ToArray();
		}

		/// <summary>
		/// Excludes a type if either the global options or the current data source settings exclude
		/// its ID; the data source check is skipped when no settings are loaded.
		/// </summary>
		public static Boolean IsExcludedType(VPNTypeDescriptor descriptor)
		{
			if (OptionManager.Options.IsExludedType(descriptor.TypeID))
			{
				return true;
			}

			if (ConnectionManager.DataSourceSettings != null && ConnectionManager.DataSourceSettings.IsExludedType(descriptor.TypeID))
			{
				return true;
			}

			return false;
		}

		public static Boolean IsLinkableVPN(Connection connection)
		{
			if (connection == null)
			{
				return false;
			}

			return ConnectionTypeManager.SupportLinkableVPN(connection);
		}

		/// <summary>
		/// Returns false when no descriptor is registered for the VPN's application and sub-type.
		/// </summary>
		public static Boolean IsOpened(Connection connection)
		{
			VPNTypeDescriptor descriptor = Find(connection.VPN.Application, connection.VPN.ApplicationSubType);
			if (descriptor == null)
			{
				return false;
			}

			return descriptor.IsOpened(connection);
		}

		/// <summary>
		/// Requires both a registered descriptor and the support service's approval.
		/// </summary>
		public static Boolean IsSupported(VPNConnection connection)
		{
			VPNTypeDescriptor descriptor = Find(connection.Application, connection.ApplicationSubType);
			return descriptor != null && SupportService.IsSupported(descriptor);
		}

		public static bool IsSupported(VPNApplication type, string subType)
		{
			VPNTypeDescriptor descriptor = Find(type, subType);
			return descriptor != null && SupportService.IsSupported(descriptor);
		}

		/// <summary>
		/// Returns null at the first failed step: permission on the entry, on the linked session,
		/// gateway and linked entry, on the credential entry, or a missing opener. The credential
		/// check fails without showing the error message the other checks show.
		/// </summary>
		public static VpnResult OpenVPN(Connection connection, OpenConnectionParameter parameter = null)
		{
			if (connection == null)
			{
				return null;
			}

			VPNConnection vpnConnection = connection.VPN;

			if (!SecurityRoleManager.CanExecute(connection))
			{
				LogManager.LogDebug("OpenVPN: Need execute permission the entry");
				UIManager.ShowErrorMessage(MsgResources.UnableToExecuteAction);
				return null;
			}

			// Credentials are resolved from the private vault with the entry's search string
			// before the opener runs.
			CredentialTypeManager.PrepareCredentials(connection, connection.VPN.VPNCredentialConnectionID, CredentialRepositoryDestination.PrivateVault, connection.VPN.PrivateVaultSearchString, CredentialResolveMode.Private);

			if (!String.IsNullOrEmpty(vpnConnection.ExistingSessionID) && !SecurityRoleManager.CanExecute(EngineCurrencyManager.CurrentUIEngine.FindConnection(vpnConnection.ExistingSessionID)))
			{
				LogManager.LogDebug("OpenVPN: Need execute permission on linked entry");
				UIManager.ShowErrorMessage(MsgResources.UnableToExecuteAction);
				return null;
			}

			if (!String.IsNullOrEmpty(vpnConnection.ExistingGatewayID) && !SecurityRoleManager.CanExecute(EngineCurrencyManager.CurrentUIEngine.FindConnection(vpnConnection.ExistingGatewayID)))
			{
				LogManager.LogDebug("OpenVPN: Need execute permission on linked gateway");
				UIManager.ShowErrorMessage(MsgResources.UnableToExecuteAction);
				return null;
			}

            String entryID = vpnConnection.VPNLinkLinuxID;
            if (!String.IsNullOrEmpty(entryID) && !SecurityRoleManager.CanExecute(EngineCurrencyManager.CurrentUIEngine.FindConnection(entryID)))
			{
				LogManager.LogDebug("OpenVPN: Need execute permission on linked entry");
				UIManager.ShowErrorMessage(MsgResources.UnableToExecuteAction);
				return null;
			}

			Connection credentialConnection = EngineCurrencyManager.CurrentUIEngine.FindConnection(vpnConnection.VPNCredentialConnectionID);
			if (!String.IsNullOrEmpty(vpnConnection.VPNCredentialConnectionID) && credentialConnection != null && !SecurityRoleManager.CanExecute(credentialConnection))
			{
				LogManager.LogDebug("OpenVPN: Need execute permission on linked credential");
				return null;
			}

			LogManager.LogDebug("OpenVPN: Finding Opener");
			VPNOpener vpnOpener = VPNManager.FindOpener(vpnConnection.Application, vpnConnection.ApplicationSubType);
			if (vpnOpener == null)
			{
				LogManager.LogDebug("OpenVPN: Opener is Null");
				return null;
			}

			LogManager.LogDebug("OpenVPN: Preparing Dynamic Port");
			DefaultBoolean forceLocalHost = DefaultBoolean.False;
			// The port is written into the connection before Open, so the opener sees it; -1 means
			// no dynamic port.
			int dynamicPort = PrepareDynamicPort(connection, vpnConnection, ref forceLocalHost);

			LogManager.LogDebug("OpenVPN: vpnOpener.Open");
			VpnResult result = vpnOpener.Open(connection, parameter);

			if (result != null)
			{
				LogManager.LogDebug("OpenVPN: Result is Not Null");
				// A result that did not open, or is already Ready, is returned untouched. It gets
				// no offline switch, logging, group count, wait, auto-close timer or dynamic port
				// fields.
				if (!result.Opened || result.Ready)
				{
					LogManager.LogDebug("OpenVPN: Result is not opened or is ready");
					return result;
				}

				if (vpnConnection.GoOfflineOnConnect)
				{
					LogManager.LogDebug("OpenVPN: Going offline on connect");
					//Use current datasource to go offline
					OfflineManager.GoOffline(EngineCurrencyManager.DataSourceEngine, true);
					LogManager.LogDebug("OpenVPN: Gone offline");
				}

				LogManager.LogVPNOpened(connection);

				if (!String.IsNullOrEmpty(vpnConnection.VPNGroupName))
				{
					// The first open of a group creates its entry with a count of 1; later opens
					// of the same group add one.
					AddVpnGroupInfo(connection, result);
				}

				LogManager.LogDebug("OpenVPN: Calling AfterVPNOpen");
				AfterVpnOpen(connection);

				// The timer ticks once a minute, so a value of 30 raises the auto-close prompt
				// after 30 ticks.
				if (vpnConnection.CloseConnectionAfterTime > 0)
				{
					VPNAutoCloseTimerInfo vpnAutoCloseTimerInfo = new VPNAutoCloseTimerInfo(connection);
					vpnAutoCloseTimerInfoList.Add(vpnAutoCloseTimerInfo);
					vpnAutoCloseTimerInfo.Start();
				}

				result.DynamicPort = dynamicPort;
				result.ForceLocalhost = forceLocalHost;

			}
			LogManager.LogDebug("OpenVPN: Returning result");
			return result;
		}

		/// <summary>
		/// Rejects a null add-on or an empty AddOnID. Since add-ons register after the built-ins,
		/// Find still returns a built-in descriptor that has the same application and sub-type.
		/// </summary>
		public static AddOnVPNTypeDescriptor RegisterAddOn(IVPNAddOn vpnAddOn, bool isAddOn)
		{
			if (vpnAddOn == null || vpnAddOn.AddOnID == Guid.Empty)
			{
				return null;
			}

			AddOnVPNTypeDescriptor descriptor = new AddOnVPNTypeDescriptor(vpnAddOn);
			descriptor.IsAddOn = isAddOn;
			RegisterDescriptor(descriptor);
			return descriptor;
		}

		public static void ShowWaitVPN(int waitTime, string customMessage = null)
		{
			// Milliseconds become whole seconds by integer division, so 2500 shows as 2.
			UIService.ShowWaitingForVPN(waitTime / 1000, customMessage);
		}

		public static Boolean SupportCredentials(VPNApplication vpnApplication, String applicationSubType)
		{
			VPNTypeDescriptor descriptor = Find(vpnApplication, applicationSubType);
			if (descriptor == null)
			{
				return false;
			}

			return descriptor.SupportCredentials;
		}

		/// <summary>
		/// A custom host replaces the host, and a positive custom port replaces the port and
		/// switches the check to a port probe. The packet count always comes from the global
		/// options.
		/// </summary>
		public static IsOnlineParameter ToVPNIsOnlineParameter(Connection connection)
		{
			if (connection == null)
			{
				return null;
			}

			IsOnlineParameter isOnlineParameter = connection.ToIsOnlineParameter();

			if (!String.IsNullOrEmpty(connection.VPN.PingCustomHost))
			{
				isOnlineParameter.Host = connection.VPN.PingCustomHost;
			}

			if (connection.VPN.PingCustomPort > 0)
			{
				isOnlineParameter.Port = connection.VPN.PingCustomPort;
				isOnlineParameter.Method = PingConnectionMethod.Port;
			}

			isOnlineParameter.PacketCount = OptionManager.Options.IsOnlineVPNPacketCount;
			return isOnlineParameter;
		}

		private static void AddVpnGroupInfo(Connection connection, VpnResult vpnResult)
		{
			string vpnGroup = connection.VPN.VPNGroupName;

			VPNGroupInfo groupInfo = GetVpnGroupInfo(vpnGroup);

			if (groupInfo == null)
			{
				vpnGroupInfos.Add(new VPNGroupInfo(vpnGroup, vpnResult));
			}
			else
			{
				groupInfo.Count = groupInfo.Count + 1;
			}
		}

		private static void AfterVpnClose(Connection vpnConnection)
		{

		}

		/// <summary>
		/// Waits after a successful open unless the wait type is neither AfterOpening nor Default.
		/// No wait happens for the three listed applications, or when an existing session links to
		/// an entry of VPN type.
		/// </summary>
		private static void AfterVpnOpen(Connection connection)
		{
            if (connection == null)
            {
                return;
            }
            
            VPNConnection vpnConnection = connection.VPN;

			if (vpnConnection.EnableAutoDetectIsOnlineVPN == DefaultBoolean.True ||
			    vpnConnection.Mode == VPNMode.ExistingSSH ||
			    vpnConnection.Mode == VPNMode.JumpHost ||
			    vpnConnection.Mode == VPNMode.ExistingGateway)
			{
				IsOnlineParameter isOnlineParameter = VPNManager.ToVPNIsOnlineParameter(connection);
			}

			if (vpnConnection.VPNConnectionWaitType == VPNConnectionWaitType.AfterOpening ||
			    vpnConnection.VPNConnectionWaitType == VPNConnectionWaitType.Default)
			{
				if (vpnConnection.Application == VPNApplication.ChecPointMobileDesktop ||
                    vpnConnection.Application == VPNApplication.MicrosoftVPN || 
                    vpnConnection.Application == VPNApplication.MySQLSSH)
				{
					return;
				}

				if (vpnConnection.Application == VPNApplication.ExistingSession || 
				    vpnConnection.Application == VPNApplication.ExistingSSH)
				{
					if (ConnectionManager.IsVPNType(vpnConnection.ExistingSessionID))
					{
						return;
					}
				}

				// The base is 500 ms. A positive per-entry value adds that many seconds and 0 adds
				// nothing. -1 defers to the global option, so 5 gives 5500 ms, shown as a 5-second
				// wait.
				int waitTime = 500;

				if (vpnConnection.ExistingSessionWaitTime > -1)
				{
					if (vpnConnection.ExistingSessionWaitTime > 0)
					{
						waitTime = waitTime + vpnConnection.ExistingSessionWaitTime * 1000;
					}
				}
				else if (vpnConnection.ExistingSessionWaitTime == -1 && OptionManager.Options.VPNExistingSessionWaitTime > 0)
				{
					waitTime = waitTime + OptionManager.Options.VPNExistingSessionWaitTime * 1000;
				}

				// Waits over one second show the waiting UI; shorter ones just sleep for the given
				// time.
				if (waitTime > 1000)
				{
					VPNManager.ShowWaitVPN(waitTime, vpnConnection.WaitVPNCustomMessage);
				}
				else
				{
					UIService.Sleep(waitTime);
				}
			}
		}

		private static void BeforeVpnClose(Connection vpnConnection)
		{

		}

		private static void BeforeVpnOpen(VPNConnection vpnConnection)
		{

		}

		/// <summary>
		/// Skips null entries and matches exactly as Find does, treating null and empty sub-types
		/// as equal.
		/// </summary>
		private static VPNOpener FindOpener(VPNApplication vpnApplication, String applicationSubType)
		{
			foreach (VPNOpener vpnOpener in openers)
			{
				if (vpnOpener != null &&
				    vpnOpener.Application == vpnApplication &&
				    StringUtils.NullToEmpty(vpnOpener.ApplicationSubType) == StringUtils.NullToEmpty(applicationSubType))
				{
					return vpnOpener;
				}
			}

			return null;
		}

		/// <summary>
		/// Uses exact string comparison and returns the first entry with that name, or null when
		/// none matches.
		/// </summary>
		private static VPNGroupInfo GetVpnGroupInfo(string vpnGroupName)
		{
			foreach (VPNGroupInfo groupInfo in vpnGroupInfos)
			{
				if (groupInfo.Name == vpnGroupName)
				{
					return groupInfo;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns -1 when dynamic ports are off, the descriptor is missing or lacks support, or
		/// RandomPort gives a value of 0 or less. Otherwise the chosen port is written into the VPN
		/// settings and, when a connection type descriptor exists, the host port.
		/// </summary>
		private static int PrepareDynamicPort(Connection connection, VPNConnection vpnConnection, ref DefaultBoolean forceLocalHost)
		{
			if (!connection.VPN.UseDynamicPort)
			{
				return -1;
			}

			VPNTypeDescriptor descriptor = Find(vpnConnection.Application, vpnConnection.ApplicationSubType);

			if (descriptor != null && descriptor.SupportDynamicPort)
			{
				int currentPort = PortManager.RandomPort(10000, 65535);

				if (currentPort <= 0)
				{
					return -1;
				}

				descriptor.SetDynamicPort(connection, currentPort);
				ConnectionTypeDescriptor typeDescriptor = ConnectionTypeManager.Find(connection);
				if (typeDescriptor != null)
				{
					// An entry value of True forces localhost, and Default falls back to the
					// global option; otherwise forceLocalHost keeps the caller's value.
					if (vpnConnection.ForceLocalhostWithDynamicPort == DefaultBoolean.True || (vpnConnection.ForceLocalhostWithDynamicPort == DefaultBoolean.Default && OptionManager.Options.ForceLocalhostWithDynamicPort == DefaultBoolean.True))
					{
						forceLocalHost = DefaultBoolean.True;
					}
					typeDescriptor.SetHostPort(connection, currentPort);
				}

				return currentPort;
			}

			return -1;
		}

		private static void RegisterDescriptor(VPNTypeDescriptor descriptor)
		{
			descriptors.Add(descriptor);
			// Each registration creates exactly one opener, kept only when CreateOpener returns
			// non-null.
			VPNOpener opener = descriptor.CreateOpener();
			if (opener != null)
			{
				openers.Add(opener);
			}
		}

		/// <summary>
		/// Counts elapsed minutes with a one-minute System.Timers.Timer, whose Elapsed event runs
		/// on a thread-pool thread. Once the count reaches the entry's limit, it asks the user
		/// whether to close the VPN.
		/// </summary>
		private sealed class VPNAutoCloseTimerInfo
		{
			#region Fields

			private System.Timers.Timer timer = new System.Timers.Timer();

			#endregion

			#region Constructors

			/// <summary>
			/// Starts disabled; OpenVPN adds the object to the list before calling Start.
			/// </summary>
			public VPNAutoCloseTimerInfo(Connection connection)
			{
				timer.Elapsed += VPNAutoCloseTimerInfo_Tick;
				timer.Interval = 60000; //1 min
				timer.Enabled = false;
				VPNConnection = connection;
			}
            
			#endregion

			#region Properties

			public int MinutesElapsed { get; set;  }

			public Connection VPNConnection { get; private set; }

			#endregion

			#region Methods

			/// <summary>
			/// Afterwards Start does nothing, because the timer field is null.
			/// </summary>
			public void Clear()
			{
				timer.Enabled = false;
				timer.Dispose();
				timer = null;
				VPNConnection = null;
			}

			public void Start()
			{
				if (timer == null)
					return;
				timer.Enabled = true;
			}

			/// <summary>
			/// With a limit of 3, ticks 1 and 2 return and tick 3 prompts. OK force-closes, and a
			/// successful close also removes and clears this entry. None restarts the count, and
			/// Cancel drops the timer. Any other answer leaves the timer disabled.
			/// </summary>
			void VPNAutoCloseTimerInfo_Tick(object sender, EventArgs eventArgs)
			{
				MinutesElapsed++;

				if (VPNConnection.VPN.CloseConnectionAfterTime > MinutesElapsed)
					return;

				// Disabled before the dialog so no further ticks arrive while the prompt is open.
				timer.Enabled = false;

				try
				{
					DialogResult result = UIService.ShowVPNAutocloseConfirmation(VPNConnection);
					switch (result)
					{

						case DialogResult.OK:
							// Forced so the group count cannot keep the tunnel open.
							VPNManager.CloseVPN(VPNConnection, true);
							break;
						case DialogResult.None:
							MinutesElapsed = 0;
							timer.Enabled = true;
							break;
						case DialogResult.Cancel:
							VPNManager.vpnAutoCloseTimerInfoList.Remove(this);
							Clear();

							break;
					}
				}
				catch (Exception exception)
				{
					LogManager.LogSilentError(exception, true);
				}
			}

			#endregion
		}

		/// <summary>
		/// Created with a count of 1 for the first opener, and keeps that opener's result for later
		/// members to reuse.
		/// </summary>
		private sealed class VPNGroupInfo
		{
			public VPNGroupInfo(string name, VpnResult vpnResult)
			{
				Name = name;
				Count = 1;
				VpnResult = vpnResult;
			}

			public int Count { get; set; }

			public string Name { get; private set; }

			public VpnResult VpnResult { get; private set; }
		}
	}
}

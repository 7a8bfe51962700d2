/*
 * Keeps one registry, shared by the whole process, that pairs connection type descriptors with
 * connector descriptors, and routes questions about an entry to the right handler. The static
 * constructor fills the registry once. Load then groups both lists into ILookup snapshots keyed by
 * ConnectionType, and every Find and FindConnector call reads those snapshots. Most public methods
 * follow the same pattern: return a neutral value for a null entry, send a few entry kinds
 * (groups, data entries, credentials, documents and others) to their own type managers, and
 * otherwise look up the descriptor by type and subtype and delegate to it. Credential entries get
 * user name, domain and password through CredentialTypeManager, and a resolving flag or mode
 * decides whether the credential repository is queried or only local data is used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Managers
{
	/// <summary>
	/// All state below is static, so every caller in the process sees the same registry, and the
	/// lookups are ready before any member body runs.
	/// </summary>
	public static class ConnectionTypeManager
	{
		/// <summary>
		/// Connectors in registration order. Each one's Descriptor property points back at the
		/// descriptor registered with it, and FindConnector and the connector lookup both rely on
		/// that link.
		/// </summary>
		private static readonly List<ConnectionConnectorDescriptor> connectors = new();
		/// <summary>
		/// Live list of every registered descriptor. Load groups it into descriptorsLookup, and the
		/// Descriptors property copies it on each read.
		/// </summary>
		private static readonly List<ConnectionTypeDescriptor> descriptors = new();
		/// <summary>
		/// Built once at the end of Load from connectors, keyed by each connector's bound
		/// descriptor type. FindConnector indexes it directly, so it must be assigned before any
		/// lookup, which the static constructor ensures.
		/// </summary>
		private static ILookup<ConnectionType, ConnectionConnectorDescriptor> descriptorConnectorsLookup;
		/// <summary>
		/// Built once at the end of Load from descriptors, keyed by ConnectionType. Every Find call
		/// indexes it, which is why Load has to complete before any other member is used.
		/// </summary>
		private static ILookup<ConnectionType, ConnectionTypeDescriptor> descriptorsLookup;
		/// <summary>
		/// Holds the built-in RDP descriptor. Load uses it as its already-loaded marker, and it
		/// also supplies the installation paths registered at the end of Load.
		/// </summary>
		private static RDPConnectionTypeDescriptor rdpConnectionTypeDescriptor;
		/// <summary>
		/// Non-RDP entries can always log off. An RDP entry can only when its embedded view exists,
		/// is RDP and is connected. A null connection ends up false.
		/// </summary>
		public static bool CanLogOff(Connection connection)
		{
			// Every non-RDP entry returns true here, before any embedded view is looked up, so
			// only RDP entries and a null connection reach the view check.
			if (connection != null && connection.ConnectionType != ConnectionType.RDP)
				return true;

			// Reached for RDP entries and for a null connection. For null, the connection test on
			// the next line makes the result false whatever this call returns.
			var embedded = Kernel.EmbeddedViewService.GetEmbeddedView(connection);
			// All three view conditions must hold. A view that exists and is RDP but reports
			// Connected false gives false, and so does a missing view.
			return connection != null && embedded != null && embedded.IsRDP && embedded.Connected;
		}

		/// <summary>
		/// DataEntry, Credential, Contact, Group, SessionTool, Document and VPN entries are
		/// answered by their own managers from their own data. All other types go through the
		/// registered descriptor and SupportService.
		/// </summary>
		public static bool IsSupported(Connection connection)
		{
			// A null entry is unsupported before any type manager, descriptor or SupportService is
			// consulted.
			if (connection == null) return false;

			// Each branch from here to the VPN case reads one sub-object and returns: DataEntry,
			// Credentials, MetaInformation, GroupDetails, Tools, Document or VPN. For these types
			// the registry and SupportService are never consulted.
			if (connection.ConnectionType == ConnectionType.DataEntry)
			{
				var credentialConnectionType = DataEntryConnectionTypeManager.IsSupported(connection.DataEntry);
				return credentialConnectionType;
			}

			if (connection.ConnectionType == ConnectionType.Credential)
			{
				var credentialConnectionType = CredentialTypeManager.IsSupported(connection.Credentials);
				return credentialConnectionType;
			}

			if (connection.ConnectionType == ConnectionType.Contact)
			{
				var contactConnectionType = ContactTypeManager.IsSupported(connection.MetaInformation);
				return contactConnectionType;
			}

			if (connection.ConnectionType == ConnectionType.Group)
			{
				var groupConnectionType = GroupConnectionTypeManager.IsSupported(connection.GroupDetails);
				return groupConnectionType;
			}

			if (connection.ConnectionType == ConnectionType.SessionTool)
			{
				var groupConnectionType = SessionToolTypeManager.IsSupported(connection.Tools);
				return groupConnectionType;
			}

			if (connection.ConnectionType == ConnectionType.Document)
			{
				var documentConnectionType = DocumentTypeManager.IsSupported(connection.Document);
				return documentConnectionType;
			}

			if (connection.ConnectionType == ConnectionType.VPN)
			{
				var documentConnectionType = VPNManager.IsSupported(connection.VPN);
				return documentConnectionType;
			}
			// Only types without a branch above reach this point. The entry must have a registered
			// descriptor, and SupportService must also accept that descriptor.
			var descriptor = Find(connection);
			return descriptor != null && SupportService.IsSupported(descriptor);
		}

		/// <summary>
		/// Same two-step check as the entry overload, but without the per-type managers. A
		/// DataEntry, Credential or Group type is therefore judged here by its registry descriptor,
		/// with the subtype blanked by Find.
		/// </summary>
		public static bool IsSupported(ConnectionType type, string subType)
		{
			var descriptor = Find(type, subType);
			return descriptor != null && SupportService.IsSupported(descriptor);
		}

		private static void LoadUnsupported()
		{
		}

		/// <summary>
		/// Runs once per process, before first use of any member. An exception in Load leaves the
		/// type unusable for the rest of the process.
		/// </summary>
		static ConnectionTypeManager()
		{
			// Must run first: it builds the lookups that every Find and FindConnector call reads,
			// so no lookup can run against an unassigned lookup.
			Load();
			LoadUnsupported();
		}

		/// <summary>
		/// Returns a fresh array on each call, so callers cannot change the registry through it.
		/// </summary>
		public static ConnectionConnectorDescriptor[] Connectors => connectors.ToArray();

		/// <summary>
		/// Copied on each read like Connectors. Because both lists grow only through AddDescriptor,
		/// element i of this array and element i of Connectors were registered together.
		/// </summary>
		public static ConnectionTypeDescriptor[] Descriptors => descriptors.ToArray();

		/// <summary>
		/// The connector is bound to its descriptor here. Descriptors and connectors are appended
		/// in step, so both lists keep the same order.
		/// </summary>
		public static void AddDescriptor(ConnectionTypeDescriptor descriptor, ConnectionConnectorDescriptor connectorDescriptor)
		{
			// Nothing checks for duplicates. Registering an equal descriptor twice stores it
			// twice, and Find returns whichever comes first in its type group.
			descriptors.Add(descriptor);
			// Bound before the connector is stored, so the connector list never holds an unbound
			// entry. The connector lookup in Load keys on this property.
			connectorDescriptor.Descriptor = descriptor;
			connectors.Add(connectorDescriptor);
		}

		/// <summary>
		/// The connector is chosen by the original entry's type when the result names one that
		/// still exists. This way a session opened through a substituted entry is closed by the
		/// handler that started it.
		/// </summary>
		public static void AfterClose(ConnectionResult connectionResult)
		{
			// A missing result, or a result without a Connection, ends here without touching any
			// connector.
			if (connectionResult?.Connection == null) return;

			// These defaults come from the entry the session ran under. They are replaced only if
			// the original entry named by the result can be found.
			ConnectionType type = connectionResult.Connection.ConnectionType;
			string subType = connectionResult.Connection.ConnectionSubType;

			// An empty or null OriginalConnectionID skips the lookup, so the session's own type
			// and subtype pick the connector.
			if (!string.IsNullOrEmpty(connectionResult.OriginalConnectionID))
			{
				// Looked up in the current data source. When the ID is unknown there, the result
				// is null and the defaults above stay in force.
				var originalConnection = EngineCurrencyManager.DataSourceEngine.FindConnection(connectionResult.OriginalConnectionID);
				if (originalConnection != null)
				{
					type = originalConnection.ConnectionType;
					subType = originalConnection.ConnectionSubType;
				}
			}

			// FindConnector blanks the subtype for Credential, DataEntry and Group, so an original
			// entry of one of these types matches with an empty subtype whatever its stored one.
			var connector = FindConnector(type, subType);
			// With no registered connector for the chosen type, the close notification is dropped
			// silently.
			if (connector == null) return;

			connector.AfterClose(connectionResult);
		}

		/// <summary>
		/// Unlike AfterClose, the connector comes only from the entry's own type and subtype. A
		/// null entry or an unregistered type is ignored without error.
		/// </summary>
		public static void AfterConnect(Connection connection)
		{
			if (connection == null) return;

			var connector = FindConnector(connection.ConnectionType, connection.ConnectionSubType);
			if (connector == null) return;

			connector.AfterConnect(connection);
		}

		/// <summary>
		/// False for a null entry or an unregistered type. Otherwise the descriptor decides for
		/// this specific entry, so two entries of one type can give different answers.
		/// </summary>
		public static bool CanCloseWithKillProcess(Connection connection)
		{
			if (connection == null)
			{
				return false;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return false;
			}

			return connectionTypeDescriptor.CanCloseWithKillProcess(connection);
		}

		/// <summary>
		/// Unknown types, and types without override support, get a plain BaseConnectionOverride,
		/// so the result is never null.
		/// </summary>
		public static BaseConnectionOverride CreateConnectionOverride(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			if (connectionTypeDescriptor == null || !connectionTypeDescriptor.SupportConnectionOverrides)
				return new BaseConnectionOverride();

			return connectionTypeDescriptor.CreateConnectionOverride();
		}

		/// <summary>
		/// Resolves the descriptor for an entry by its type and subtype. A null entry gives null
		/// rather than an exception.
		/// </summary>
		public static ConnectionTypeDescriptor Find(Connection connection)
		{
			if (connection == null)
			{
				return null;
			}

			// For a DataEntry the subtype is passed as empty. The two-argument Find would blank it
			// anyway, so the result is the same either way.
			return Find(connection.ConnectionType, connection.ConnectionType == ConnectionType.DataEntry ? string.Empty : connection.ConnectionSubType);
		}

		/// <summary>
		/// DataEntry, Credential and Group ignore the caller's subtype and always match
		/// with an empty one. Every other type matches on both type and subtype. A type with no
		/// registered descriptor gets an empty sequence from the lookup indexer, so the result is
		/// null rather than an exception.
		/// </summary>
		public static ConnectionTypeDescriptor Find(ConnectionType connectionType, string connectionSubType)
		{
			// The blanking below changes only this call's copy of the string, since it is passed
			// by value. The caller's subtype is unchanged.
			switch (connectionType)
			{
				case ConnectionType.Credential:
				case ConnectionType.DataEntry:
				case ConnectionType.Group:
					connectionSubType = string.Empty;
					break;
				default:
					break;
			}

			foreach (var connector in descriptorsLookup[connectionType])
			{
				// IsOfType receives the possibly blanked subtype. For example, Find(Group, "X")
				// asks each Group descriptor IsOfType(Group, "") and returns the first that
				// agrees.
				if (connector.IsOfType(connectionType, connectionSubType))
				{
					return connector;
				}
			}

			// Null when the type group is empty or when no descriptor in it claims the subtype.
			// The wrappers in this class read that as an unregistered type.
			return null;
		}

		/// <summary>
		/// Same subtype rule as Find, but matching goes through each connector's Descriptor, so
		/// connector and descriptor lists must stay paired.
		/// </summary>
		public static ConnectionConnectorDescriptor FindConnector(ConnectionType connectionType, string connectionSubType)
		{
			switch (connectionType)
			{
				case ConnectionType.Credential:
				case ConnectionType.DataEntry:
				case ConnectionType.Group:
					connectionSubType = string.Empty;
					break;
				default:
					break;
			}

			// Grouped at Load time by the bound descriptor's ConnectionType, so each connector
			// sits under the same key as its descriptor in descriptorsLookup.
			foreach (var connector in descriptorConnectorsLookup[connectionType])
			{
				// The connector itself is not asked. Its bound descriptor decides the match, so
				// swapping a connector's Descriptor changes which type it serves.
				if (connector.Descriptor.IsOfType(connectionType, connectionSubType))
				{
					return connector;
				}
			}

			return null;
		}

		/// <summary>
		/// An unregistered type reports ConnectionCategory.None instead of null, so callers can
		/// switch on the result directly.
		/// </summary>
		public static ConnectionCategory GetConnectionCategory(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return ConnectionCategory.None;
			}

			return connectionTypeDescriptor.ConnectionCategory;
		}

		/// <summary>
		/// Decided from the entry type alone, without the registry. Only Credential and SessionTool
		/// entries get a root type, and every other type, like a null entry, gets None.
		/// </summary>
		public static ConnectionRootType GetConnectionRootType(Connection connection)
		{
			if (connection == null)
				return ConnectionRootType.None;

			if (connection.ConnectionType == ConnectionType.Credential)
				return ConnectionRootType.CredentialRepository;

			if (connection.ConnectionType == ConnectionType.SessionTool)
				return ConnectionRootType.SessionTool;

			return ConnectionRootType.None;
		}
		/// <summary>
		/// Managed credentials and groups keep their connection string in their own managers. Other
		/// types use their descriptor, or return null when none is registered.
		/// </summary>
		public static DataConnectionString GetConnectionString(Connection connection, bool resolving = true)
		{
			if (connection == null)
			{
				return null;
			}

			// Credential and group connection strings are read through their managers.
			// SetConnectionString stores them through the same managers, so a get after a set
			// reads from the same place.
			if (connection.ConnectionType == ConnectionType.Credential)
			{
				return CredentialTypeManager.GetConnectionString(connection);
			}

			if (connection.ConnectionType == ConnectionType.Group)
			{
				return GroupConnectionTypeManager.GetConnectionString(connection);
			}

			// Every other type, DataEntry included, is looked up in the registry. For DataEntry,
			// Find blanks the subtype before matching.
			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return null;
			}

			return connectionTypeDescriptor.GetConnectionString(connection);
		}

		/// <summary>
		/// The entry is only checked for null. The mode comes from the global DefaultSessionAction
		/// option, and unknown option values map to None.
		/// </summary>
		public static OpenConnectionMode GetDefaultAction(Connection connection)
		{
			if (connection == null)
			{
				return OpenConnectionMode.None;
			}

			// The option enum is mapped onto open modes. ExecuteLast opens the entry normally and
			// OpenEmbedded opens it in a tab, whatever the entry's own type.
			switch (OptionManager.Options.DefaultSessionAction)
			{
				case DefaultEntryAction.None:
					return OpenConnectionMode.None;
				case DefaultEntryAction.Edit:
					return OpenConnectionMode.Edit;
				case DefaultEntryAction.ExecuteLast:
					return OpenConnectionMode.Open;
				case DefaultEntryAction.OpenEmbedded:
					return OpenConnectionMode.OpenInTab;
				default:
					return OpenConnectionMode.None;
			}
		}

		/// <summary>
		/// Returns an empty string, not null, for an unregistered type. Otherwise the descriptor's
		/// DefaultOS is returned as stored.
		/// </summary>
		public static string GetDefaultOS(ConnectionType connectionType, string connectionSubType)
		{
			var descriptor = Find(connectionType, connectionSubType);

			if (descriptor == null)
			{
				return string.Empty;
			}

			return descriptor.DefaultOS;
		}

		/// <summary>
		/// Gives 0 for both a null entry and an unregistered type. Unlike GetHostPort, there is no
		/// -1 case here.
		/// </summary>
		public static int GetDefaultPort(Connection connection)
		{
			if (connection == null)
			{
				return 0;
			}

			var descriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (descriptor == null)
			{
				return 0;
			}

			return descriptor.GetDefaultPort(connection);
		}

		/// <summary>
		/// Same mapping as GetDefaultAction, read from DefaultVPNAction.
		/// </summary>
		public static OpenConnectionMode GetDefaultVPNAction(Connection connection)
		{
			if (connection == null)
			{
				return OpenConnectionMode.None;
			}

			switch (OptionManager.Options.DefaultVPNAction)
			{
				case DefaultEntryAction.None:
					return OpenConnectionMode.None;
				case DefaultEntryAction.Edit:
					return OpenConnectionMode.Edit;
				case DefaultEntryAction.ExecuteLast:
					return OpenConnectionMode.Open;
				case DefaultEntryAction.OpenEmbedded:
					return OpenConnectionMode.OpenInTab;
				default:
					return OpenConnectionMode.None;
			}
		}

		/// <summary>
		/// Type-specific managers are tried first, using the entry's inner type and subtype. When
		/// they find nothing, or for other types, this falls back to the general registry by the
		/// entry's own type.
		/// </summary>
		public static BaseConnectionTypeDescriptor GetDescriptor(Connection connection)
		{
			if (connection == null)
			{
				return null;
			}

			// Typed as the base class so it can hold both the per-type managers' results and the
			// registry fallback.
			BaseConnectionTypeDescriptor connectionTypeDescriptor = null;

			switch (connection.ConnectionType)
			{
				case ConnectionType.DataEntry:
					// A data entry with no ConnectionTypeInfos has no descriptor; only the
					// first info is used.
					if (connection.DataEntry.ConnectionTypeInfos.Length == 0)
					{
						return null;
					}
					// Keys come from the first info's DataEntryConnectionType and
					// SubConnectionType, not from the entry's own ConnectionSubType.
					connectionTypeDescriptor = DataEntryConnectionTypeManager.Find(connection.DataEntry.ConnectionTypeInfos[0].DataEntryConnectionType, connection.DataEntry.ConnectionTypeInfos[0].SubConnectionType);
					break;
				case ConnectionType.Group:
					// Group, Credential, Contact, Document and PAM entries each use the type field
					// of their detail object, plus that object's own ConnectionSubType.
					connectionTypeDescriptor = GroupConnectionTypeManager.Find(connection.GroupDetails.GroupType, connection.GroupDetails.ConnectionSubType);
					break;
				case ConnectionType.Credential:
					connectionTypeDescriptor = CredentialTypeManager.Find(connection.Credentials.CredentialType, connection.Credentials.ConnectionSubType);
					break;
				case ConnectionType.Contact:
					connectionTypeDescriptor = ContactTypeManager.Find(connection.MetaInformation.ContactType, connection.MetaInformation.ConnectionSubType);
					break;
				// Remoting and SessionTool share the session tool manager, keyed by
				// Tools.ConnectionType and Tools.ConnectionSubType.
				case ConnectionType.Remoting:
				case ConnectionType.SessionTool:
					connectionTypeDescriptor = SessionToolTypeManager.Find(connection.Tools.ConnectionType, connection.Tools.ConnectionSubType);
					break;
				case ConnectionType.Document:
					connectionTypeDescriptor = DocumentTypeManager.Find(connection.Document.DocumentType, connection.Document.ConnectionSubType);
					break;
				case ConnectionType.PAM:
					connectionTypeDescriptor = PamTypeManager.Find(connection.PAM.PamType, connection.PAM.ConnectionSubType);
					break;
				default:
					break;
			}

			// The fallback runs both for types without a case above and when a type manager
			// returned null. For example, a Group unknown to GroupConnectionTypeManager can still
			// get the registry descriptor that matches Group with an empty subtype.
			if (connectionTypeDescriptor == null)
			{
				connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);
			}

			return connectionTypeDescriptor;
		}

		/// <summary>
		/// Terminal entries report the source port of their first port forward, or -1 when they
		/// have none. Other entries report HostPort as stored.
		/// </summary>
		public static int GetDynamicPort(Connection connection)
		{
			if (connection == null)
				return -1;

			// Only Terminal entries read port forwards. For every other type, HostPort is returned
			// as stored, without any descriptor or default-port logic.
			if (connection.ConnectionType == ConnectionType.Terminal)
			{
				if (connection.Terminal.PortForwards.IsNullOrEmpty())
				{
					return -1;
				}
				// Only the first forward counts. For example, forwards with source ports 8080 and
				// 9090 give 8080.
				return connection.Terminal.PortForwards[0].SourcePort;
			}
			else
				return connection.HostPort;
		}

		/// <summary>
		/// A host source mode other than None hands the host over to HostTypeManager, ahead of any
		/// per-type handling.
		/// </summary>
		public static string GetHost(Connection connection, bool resolve = false)
		{
			if (connection == null)
			{
				return string.Empty;
			}

			// Checked before any per-type branch, so groups and data entries with a host source
			// also defer to HostTypeManager. The resolve flag is used only on this path.
			if (connection.HostSourceMode != HostSourceMode.None)
			{
				return HostTypeManager.GetHost(connection, resolve);
			}

			// Group and DataEntry hosts come from their own managers. The resolve flag is not
			// passed on to them.
			if (connection.ConnectionType == ConnectionType.Group)
			{
				return GroupConnectionTypeManager.GetHost(connection);
			}

			if (connection.ConnectionType == ConnectionType.DataEntry)
			{
				return DataEntryConnectionTypeManager.GetHost(connection);
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return string.Empty;
			}

			return connectionTypeDescriptor.GetHost(connection);
		}

		/// <summary>
		/// Builds a CredentialInfo that is never null. A null connection gives an empty one.
		/// Passwords are resolved on the connection before the per-type getters read them, so the
		/// getters see resolved values.
		/// </summary>
		public static CredentialInfo GetHostCredentialInfo(Connection connection, bool resolving = true)
		{
			// Created up front, so every exit returns this same object and it is filled only by
			// the branch that matches the entry type.
			var host = new CredentialInfo();

			if (connection == null)
			{
				return host;
			}

			if (connection.ConnectionType == ConnectionType.DataEntry)
			{
				ActionService.ResolvePasswords(connection);

				host.UserName = DataEntryConnectionTypeManager.GetHostUserName(connection);
				host.Domain = DataEntryConnectionTypeManager.GetHostDomain(connection);
				host.Password = DataEntryConnectionTypeManager.GetHostPassword(connection);

				// OTP fields are filled only when the data entry includes the OTP type and
				// OtpHelper returns info. Otherwise they keep their construction defaults.
				if (connection.DataEntry.HasType(DataEntryConnectionType.OTP))
				{
					var otpInfo = OtpHelper.GetOTPInfo(connection, out var _, false);
					if (otpInfo != null)
					{
						host.OTPAccountName = otpInfo.QRCodeAccountName;
						host.OTPApplicationName = otpInfo.QRCodeApplicationName;
						host.OTPKey = otpInfo.Key;
						host.OTPTimeStep = otpInfo.TimeStep;
						// Code size and hash algorithm pass through OtpHelper conversions, because
						// CredentialInfo stores them in a different form from the OTP info.
						host.OTPCodeSize = OtpHelper.FromOTPCodeSize(otpInfo.CodeSize);
						host.OTPHashAlgorithm = OtpHelper.FromOTPHashAlgorithm(otpInfo.HashAlgorithm);
					}
				}
			}
			else if (connection.ConnectionType == ConnectionType.Group)
			{
				// Groups fill only user name, domain and password. No OTP data or permission flags
				// are read for them.
				ActionService.ResolvePasswords(connection);

				host.UserName = GroupConnectionTypeManager.GetHostUserName(connection);
				host.Domain = GroupConnectionTypeManager.GetHostDomain(connection);
				host.Password = GroupConnectionTypeManager.GetHostPassword(connection);
			}
			else if (connection.ConnectionType == ConnectionType.Credential)
			{
				// Stays null on every path that does not call ResolveCredentials, and the copy
				// block below is then skipped.
				CredentialResolver credentialEntry = null;

				// With resolving on, the repository is queried. With it off, only LocalJson
				// entries fill in anything: from stored fields when PromptForPassword is set,
				// otherwise by a resolve call with the last argument false. Any other
				// non-resolving case leaves host empty apart from construction defaults.
				if (resolving)
				{
					// Host mode asks for the host credentials. A null resolver from this call
					// leaves host with its construction defaults.
					credentialEntry = CredentialTypeManager.ResolveCredentials(connection, null, CredentialRepositoryDestination.Automatic, CredentialResolveMode.Host);
				}
				else if (connection.Credentials.CredentialType == CredentialResolverConnectionType.LocalJson)
				{
					if (connection.Credentials.PromptForPassword)
					{
						// Copied straight from the stored credential fields. No ResolvePasswords
						// call happens on this path, so stored values are returned as they are.
						host.UserName = connection.Credentials.UserName;
						host.Domain = connection.Credentials.Domain;
						host.Password = connection.Credentials.Password;
						// Set OTPQr info
						host.OTPAccountName = connection.Credentials.OTPQRCodeAccountName;
						host.OTPApplicationName = connection.Credentials.OTPQRCodeApplicationName;
						host.OTPKey = connection.Credentials.OTPKey;
						host.OTPTimeStep = connection.Credentials.OTPTimeStep;
						host.OTPCodeSize = OtpHelper.FromOTPCodeSize(connection.Credentials.OTPCodeSize);
						host.OTPHashAlgorithm = OtpHelper.FromOTPHashAlgorithm(connection.Credentials.OTPHashAlgorithm);
					}
					else
					{
						// The trailing false is the only difference from the resolving call above.
						// Its result flows into the same copy block.
						credentialEntry = CredentialTypeManager.ResolveCredentials(connection, null, CredentialRepositoryDestination.Automatic, CredentialResolveMode.Host, false);
					}
				}

				if (credentialEntry != null)
				{
					// Passwords on the connection are resolved only once a resolver exists. The
					// values copied below come from the resolver, not from the connection.
					ActionService.ResolvePasswords(connection);

					host.UserName = credentialEntry.UserName;
					host.Domain = credentialEntry.Domain;
					host.Password = credentialEntry.Password;
					host.Description = credentialEntry.Description;
					// Permission flags are copied only on this path. Every other branch leaves
					// CanUseInsecure, CanUsePassword and CanViewPassword at their defaults.
					host.CanUseInsecure = credentialEntry.CanUseInsecure;
					host.CanUsePassword = credentialEntry.CanUsePassword;
					host.CanViewPassword = credentialEntry.CanViewPassword;

					// Only this path copies the current OTPCode. The other branches copy just the
					// OTP settings.
					if (credentialEntry.OTPInfo != null)
					{
						host.OTPAccountName = credentialEntry.OTPInfo.QRCodeAccountName;
						host.OTPApplicationName = credentialEntry.OTPInfo.QRCodeApplicationName;
						host.OTPKey = credentialEntry.OTPInfo.Key;
						host.OTPTimeStep = credentialEntry.OTPInfo.TimeStep;
						host.OTPCodeSize = OtpHelper.FromOTPCodeSize(credentialEntry.OTPInfo.CodeSize);
						host.OTPHashAlgorithm = OtpHelper.FromOTPHashAlgorithm(credentialEntry.OTPInfo.HashAlgorithm);
						host.OTPCode = credentialEntry.OTPInfo.Code;
					}
				}
			}
			else
			{
				// Any other type needs a registered descriptor. Without one, nothing is resolved
				// and the returned host stays empty.
				var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

				if (connectionTypeDescriptor != null)
				{
					ActionService.ResolvePasswords(connection);

					host.UserName = connectionTypeDescriptor.GetHostUserName(connection);
					host.Domain = connectionTypeDescriptor.GetHostDomain(connection);
					// Host mode is passed explicitly here, while the user name and domain getters
					// take only the entry.
					host.Password = connectionTypeDescriptor.GetHostPassword(connection, CredentialResolveMode.Host);

					// OTP info is read from the entry whatever its type, so a descriptor-backed
					// entry can supply OTP settings the same way a data entry does.
					var otpInfo = OtpHelper.GetOTPInfo(connection, out var _, false);
					if (otpInfo != null)
					{
						host.OTPAccountName = otpInfo.QRCodeAccountName;
						host.OTPApplicationName = otpInfo.QRCodeApplicationName;
						host.OTPKey = otpInfo.Key;
						host.OTPTimeStep = otpInfo.TimeStep;
						host.OTPCodeSize = OtpHelper.FromOTPCodeSize(otpInfo.CodeSize);
						host.OTPHashAlgorithm = OtpHelper.FromOTPHashAlgorithm(otpInfo.HashAlgorithm);
					}
				}
			}

			return host;
		}

		/// <summary>
		/// The resolving flag matters only for Credential entries. The group, data entry and
		/// descriptor paths ignore it.
		/// </summary>
		public static string GetHostDomain(Connection connection, bool resolving = true)
		{
			if (connection == null)
			{
				return string.Empty;
			}

			if (connection.ConnectionType == ConnectionType.Group)
			{
				return GroupConnectionTypeManager.GetHostDomain(connection);
			}

			if (connection.ConnectionType == ConnectionType.DataEntry)
			{
				return DataEntryConnectionTypeManager.GetHostDomain(connection);
			}

			// Same resolution rule as GetHostCredentialInfo. Unlike the other branches, this one
			// returns null, not an empty string, when nothing resolves.
			if (connection.ConnectionType == ConnectionType.Credential)
			{
				CredentialResolver credentialEntry = null;
				if (resolving)
					credentialEntry = CredentialTypeManager.ResolveCredentials(connection, null, CredentialRepositoryDestination.Automatic, CredentialResolveMode.Host);
				// With resolving on, this block is skipped, so a LocalJson entry is never resolved
				// twice in one call.
				if (!resolving && connection.Credentials.CredentialType == CredentialResolverConnectionType.LocalJson)
				{
					if (connection.Credentials.PromptForPassword)
						return connection.Credentials.Domain;
					else
						credentialEntry = CredentialTypeManager.ResolveCredentials(connection, null, CredentialRepositoryDestination.Automatic, CredentialResolveMode.Host, false);
				}
				if (credentialEntry == null)
					return null;
				return credentialEntry.Domain;
			}

			// Non-credential, non-group, non-data-entry types fall through to the registry, and an
			// unregistered type gives an empty string.
			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return string.Empty;
			}

			return connectionTypeDescriptor.GetHostDomain(connection);
		}

		/// <summary>
		/// HostSourceMode is not consulted here, unlike in GetHost. Groups and data entries return
		/// the same plain host as GetHost, and only descriptor-backed types can return an extended
		/// form.
		/// </summary>
		public static string GetHostExtended(Connection connection)
		{
			if (connection == null)
			{
				return string.Empty;
			}

			if (connection.ConnectionType == ConnectionType.Group)
			{
				return GroupConnectionTypeManager.GetHost(connection);
			}

			if (connection.ConnectionType == ConnectionType.DataEntry)
			{
				return DataEntryConnectionTypeManager.GetHost(connection);
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return string.Empty;
			}

			return connectionTypeDescriptor.GetHostExtended(connection);
		}

		/// <summary>
		/// For groups and data entries, this returns the same host-with-port form as
		/// GetHostWithPort. Only descriptors supply a separate full form.
		/// </summary>
		public static string GetHostFull(Connection connection)
		{
			if (connection == null)
			{
				return string.Empty;
			}

			if (connection.ConnectionType == ConnectionType.Group)
			{
				return GroupConnectionTypeManager.GetHostWithPort(connection);
			}

			if (connection.ConnectionType == ConnectionType.DataEntry)
			{
				return DataEntryConnectionTypeManager.GetHostWithPort(connection);
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return string.Empty;
			}

			return connectionTypeDescriptor.GetHostFull(connection);
		}

		/// <summary>
		/// Decides whether opening this entry will ask the user for credentials. A non-empty
		/// CredentialDynamicValue wins over every prompt flag. An all-zero Guid string as
		/// CredentialConnectionID counts as "prompt". For a credential ID that is not static, the
		/// check recurses into the referenced entry. A missing referenced entry yields false.
		/// </summary>
		public static bool GetHostHasPromptForCredentials(Connection connection)
		{
			if (connection == null)
			{
				return false;
			}

			if (!string.IsNullOrEmpty(connection.CredentialDynamicValue))
			{
				return false;
			}

			// Any one of these checks returns true before the credential source is examined.
			// Credentials is read for every non-null entry, so it must be present.
			if (connection.PromptCredentials || connection.Credentials.PromptForCredential || connection.Credentials.PromptForPassword || connection.CredentialConnectionID == Guid.Empty.ToString())
			{
				return true;
			}

			// A credential entry asks its own resolver and stops here. The credential-ID logic
			// below never applies to it.
			if (connection.ConnectionType == ConnectionType.Credential)
			{
				var credentialEntry = CredentialTypeManager.GetResolver(connection.Credentials);
				if (credentialEntry == null)
				{
					return false;
				}

				return credentialEntry.HasPromptForCredentials(connection);
			}

			var isSimpleCredential = connection.ConnectionType == ConnectionType.DataEntry;
			// Data entries keep their linked credential on DataEntry, while other
			// entries keep it on the connection itself.
			var credentialID = isSimpleCredential ? connection.DataEntry.CredentialConnectionID : connection.CredentialConnectionID;

			// Static IDs are answered by a resolver built from this entry's own Credentials. Any
			// other ID is treated as the ID of another entry and looked up below.
			if (Connection.IsStaticCredentialID(credentialID))
			{
				CredentialResolver credentialEntry = null;

				// A static ID not listed in this switch leaves credentialEntry null, which gives
				// false at the end.
				switch (credentialID)
				{
					// Only Embedded asks CredentialTypeManager for a resolver. Every other case
					// constructs a specific resolver class around the same Credentials.
					case ConnectionID.Embedded:
						credentialEntry = CredentialTypeManager.GetResolver(connection.Credentials);
						break;
					case ConnectionID.PrivateMine:
						credentialEntry = new CredentialMyPersonalCredentialResolver(connection.Credentials);
						break;
					case ConnectionID.Private:
						credentialEntry = new CredentialPersonalCredentialResolver(connection.Credentials);
						break;
					case ConnectionID.None:
						credentialEntry = new CredentialNoneResolver(connection.Credentials);
						break;
					case ConnectionID.ParentConnection:
						credentialEntry = new CredentialInheritedResolver(connection.Credentials);
						break;
					case ConnectionID.ParentGroup:
						credentialEntry = new CredentialParentResolver(connection.Credentials);
						break;
					case ConnectionID.Personal:
						// Simple credential do not have a personal vault options
						if (isSimpleCredential)
						{
							return false;
						}

						// Side effect: this resolves the personal vault entry by its
						// variable-expanded search string and stores the result in
						// PersonalConnectionID. A lookup that finds nothing leaves it null, which
						// the next check treats as "prompt".
						if (connection.CredentialConnectionID == ConnectionID.Personal)
						{
							// Reached only for non-data entries, whose credentialID is
							// CredentialConnectionID itself, so the guarding test above always
							// passes in this case.
							var privateConnections = PrivateConnectionManager.FindConnectionIDByName(VariableManager.ReplaceVariables(connection.CredentialPrivateVaultSearchString, connection), ConnectionType.Credential, CredentialResolverConnectionType.Personal);
							connection.PersonalConnectionID = privateConnections?.GetConnectionID(false);
						}

						if (connection.PersonalConnectionID == Guid.Empty.ToString() || string.IsNullOrEmpty(connection.PersonalConnectionID))
						{
							return true;
						}

						// Once a personal entry is known, the same resolver class as the Private
						// case is used.
						credentialEntry = new CredentialPersonalCredentialResolver(connection.Credentials);
						break;
					case ConnectionID.PrivilegedAccount:
						credentialEntry = new CredentialPAMCredentialResolver(connection.Credentials);
						break;
					case ConnectionID.PrivilegedAccountMine:
						credentialEntry = new CredentialMyPrivilegedAccountResolver(connection.Credentials);
						break;
				}

				// For every static source that reaches here, the resolver's
				// HasPromptForCredentials has the final say, and a null resolver means no prompt.
				return credentialEntry != null && credentialEntry.HasPromptForCredentials(connection);
			}

			// The ID is looked up in the current data source. Following it can chain through
			// several entries until one has a static ID, has a prompt flag set or cannot be found.
			var externalConnection = EngineCurrencyManager.DataSourceEngine.FindConnection(credentialID);
			if (externalConnection == null)
			{
				return false;
			}

			// The referenced entry goes through every rule above, including its own
			// CredentialDynamicValue and prompt flags.
			return GetHostHasPromptForCredentials(externalConnection);
		}

		public static string GetHostPassword(Connection connection, CredentialResolveMode resolveMode = CredentialResolveMode.Host)
		{
			if (connection == null)
			{
				return string.Empty;
			}

			// Contact entries never expose a password, even if a descriptor is registered for
			// their type.
			if (connection.ConnectionType == ConnectionType.Contact)
			{
				return string.Empty;
			}

			if (connection.ConnectionType == ConnectionType.Group)
			{
				return GroupConnectionTypeManager.GetHostPassword(connection);
			}

			if (connection.ConnectionType == ConnectionType.DataEntry)
			{
				return DataEntryConnectionTypeManager.GetHostPassword(connection);
			}

			// Resolution depends on resolveMode through IsResolving, not on a bool. A LocalJson
			// entry with PromptForPassword and no resolving returns null, since there is no stored
			// password to give.
			if (connection.ConnectionType == ConnectionType.Credential)
			{
				CredentialResolver credentialEntry = null;
				var isResolving = CredentialTypeManager.IsResolving(resolveMode);

				if (isResolving)
				{
					credentialEntry = CredentialTypeManager.ResolveCredentials(connection, null, CredentialRepositoryDestination.Automatic, CredentialResolveMode.Host);
				}
				// This check and the one above cannot both hold, so at most one resolve call is
				// made per call.
				if (!isResolving && connection.Credentials.CredentialType == CredentialResolverConnectionType.LocalJson && !connection.Credentials.PromptForPassword)
				{
					credentialEntry = CredentialTypeManager.ResolveCredentials(connection, null, CredentialRepositoryDestination.Automatic, CredentialResolveMode.Host, false);
				}
				if (credentialEntry == null)
				{
					// Null here, unlike the empty string returned for null entries, contacts and
					// unregistered types.
					return null;
				}

				return credentialEntry.Password;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return string.Empty;
			}

			// resolveMode is passed unchanged to descriptor-backed types, while both credential
			// resolve calls above always use Host mode.
			return connectionTypeDescriptor.GetHostPassword(connection, resolveMode);
		}

		/// <summary>
		/// A null connection gives 0 but an unknown type gives -1, so callers can tell the two
		/// apart.
		/// </summary>
		public static int GetHostPort(Connection connection)
		{
			if (connection == null)
			{
				return 0;
			}

			// Only DataEntry has its own branch here. Groups and credentials go to their registry
			// descriptors.
			if (connection.ConnectionType == ConnectionType.DataEntry)
			{
				return DataEntryConnectionTypeManager.GetHostPort(connection);
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return -1;
			}

			return connectionTypeDescriptor.GetHostPort(connection);
		}

		/// <summary>
		/// No per-type branches: every type, DataEntry included, is answered by its registry
		/// descriptor, with an empty string when there is none.
		/// </summary>
		public static string GetHostUrl(Connection connection)
		{
			if (connection == null)
			{
				return string.Empty;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return string.Empty;
			}

			return connectionTypeDescriptor.GetHostUrl(connection);
		}

		/// <summary>
		/// Same routing as GetHostUrl, but asks the descriptor for its main URL.
		/// </summary>
		public static string GetHostUrlMain(Connection connection)
		{
			if (connection == null)
			{
				return string.Empty;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return string.Empty;
			}

			return connectionTypeDescriptor.GetHostUrlMain(connection);
		}

		/// <summary>
		/// Checks DataEntry before Group, the reverse of GetHostDomain. The two tests cannot both
		/// match, so the order does not change the result.
		/// </summary>
		public static string GetHostUserName(Connection connection, bool resolving = true)
		{
			if (connection == null)
			{
				return string.Empty;
			}

			if (connection.ConnectionType == ConnectionType.DataEntry)
			{
				return DataEntryConnectionTypeManager.GetHostUserName(connection);
			}

			if (connection.ConnectionType == ConnectionType.Group)
			{
				return GroupConnectionTypeManager.GetHostUserName(connection);
			}

			// Same resolution rule as GetHostDomain. It returns null when nothing resolves, and
			// the stored UserName for a prompting LocalJson entry.
			if (connection.ConnectionType == ConnectionType.Credential)
			{
				CredentialResolver credentialEntry = null;
				if (resolving)
					credentialEntry = CredentialTypeManager.ResolveCredentials(connection, null, CredentialRepositoryDestination.Automatic, CredentialResolveMode.Host);
				if (!resolving && connection.Credentials.CredentialType == CredentialResolverConnectionType.LocalJson)
				{
					if (connection.Credentials.PromptForPassword)
						return connection.Credentials.UserName;
					else
						credentialEntry = CredentialTypeManager.ResolveCredentials(connection, null, CredentialRepositoryDestination.Automatic, CredentialResolveMode.Host, false);
				}
				if (credentialEntry == null)
					return null;
				return credentialEntry.UserName;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return string.Empty;
			}

			return connectionTypeDescriptor.GetHostUserName(connection);
		}

		/// <summary>
		/// Groups and data entries use their managers' host-with-port form. Other types defer to
		/// their descriptor, and unregistered ones give an empty string.
		/// </summary>
		public static string GetHostWithPort(Connection connection)
		{
			if (connection == null)
			{
				return string.Empty;
			}

			if (connection.ConnectionType == ConnectionType.Group)
			{
				return GroupConnectionTypeManager.GetHostWithPort(connection);
			}

			if (connection.ConnectionType == ConnectionType.DataEntry)
			{
				return DataEntryConnectionTypeManager.GetHostWithPort(connection);
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return string.Empty;
			}

			return connectionTypeDescriptor.GetHostWithPort(connection);
		}

		/// <summary>
		/// Whitespace is trimmed from non-empty parameters. Null and empty values come back
		/// unchanged.
		/// </summary>
		public static string GetParameterValue(Connection connection)
		{
			if (connection == null)
			{
				return string.Empty;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return string.Empty;
			}

			string val = connectionTypeDescriptor.GetParameter(connection);

			if (!string.IsNullOrEmpty(val))
			{
				// For example, a parameter of "  -x  " comes back as "-x".
				val = val.Trim();
			}

			return val;
		}

		public static DataPrivateKey GetPrivateKey(Connection connection, bool resolving = true)
		{
			if (connection == null)
			{
				return null;
			}

			// Credential entries keep their key in CredentialTypeManager. Every other type, groups
			// and data entries included, goes through the registry.
			if (connection.ConnectionType == ConnectionType.Credential)
			{
				return CredentialTypeManager.GetPrivateKey(connection);
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);
			if (connectionTypeDescriptor == null)
			{
				return null;
			}

			return connectionTypeDescriptor.GetPrivateKey(connection);
		}

		/// <summary>
		/// A null entry gives null, while the two-argument overload always returns a string.
		/// </summary>
		public static string GetTypeID(Connection connection)
		{
			if (connection == null)
				return null;

			return GetTypeID(connection.ConnectionType, connection.ConnectionSubType);
		}

		/// <summary>
		/// Builds an ID by joining the enum name and subtype with no separator. For example, RDP
		/// with subtype "X" gives "RDPX", and RDP with a null or empty subtype gives "RDP".
		/// </summary>
		public static string GetTypeID(ConnectionType connectionType, string connectionSubType)
		{
			if (string.IsNullOrEmpty(connectionSubType))
				return connectionType.ToString();

			// The enum converts to its name, so this is string concatenation, not arithmetic.
			return connectionType + connectionSubType;
		}

		public static string GetTypeName(Connection connection)
		{
			// Uses GetDescriptor rather than Find, so data entries, groups, credentials and the
			// like are named by their own type managers. GetDescriptor also covers a null entry.
			var connectionTypeDescriptor = GetDescriptor(connection);

			if (connectionTypeDescriptor == null)
			{
				return string.Empty;
			}

			return connectionTypeDescriptor.TypeName(connection);
		}

		public static string GetUrl(Connection connection)
		{
			if (connection == null)
			{
				return string.Empty;
			}

			// Data entries return UrlMain directly, without consulting any descriptor.
			if (connection.ConnectionType == ConnectionType.DataEntry)
			{
				return connection.DataEntry.UrlMain;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return string.Empty;
			}

			return connectionTypeDescriptor.GetUrl(connection);
		}

		public static bool IsPlatformSupported(ConnectionType connectionType, string connectionSubType)
		{
			return true;
		}

		/// <summary>
		/// EnableWebBrowserExtension forces CHT. UseDefault falls back to the global option, and a
		/// global UseDefault falls back to CHT.
		/// </summary>
		public static WebBrowserExtensionMode GetWebBrowserExtensionMode(WebConnection webConnection)
		{
			// webConnection is read without a null check, so callers must pass an instance.
			if (webConnection.EnableWebBrowserExtension)
				return WebBrowserExtensionMode.CHT;

			var mode = webConnection.WebBrowserExtensionMode;
			if (webConnection.WebBrowserExtensionMode == WebBrowserExtensionMode.UseDefault)
			{
				mode = OptionManager.Options.WebBrowserExtensionMode;
				if (mode == WebBrowserExtensionMode.UseDefault)
					mode = WebBrowserExtensionMode.CHT;
			}
			return mode;
		}

		/// <summary>
		/// Here a disabled flag forces DisableRDMExtension. Otherwise the same UseDefault fallback
		/// as the web overload applies.
		/// </summary>
		public static WebBrowserExtensionMode GetWebBrowserExtensionMode(DataEntryConnection dataEntryConnection)
		{
			// The flag works the other way round from the web overload: here it must be set for
			// any extension mode to apply at all.
			if (!dataEntryConnection.WebEnableWebBrowserExtension)
				return WebBrowserExtensionMode.DisableRDMExtension;

			var mode = dataEntryConnection.WebBrowserExtensionMode;
			if (dataEntryConnection.WebBrowserExtensionMode == WebBrowserExtensionMode.UseDefault)
			{
				mode = OptionManager.Options.WebBrowserExtensionMode;
				if (mode == WebBrowserExtensionMode.UseDefault)
					mode = WebBrowserExtensionMode.CHT;
			}
			return mode;
		}

		/// <summary>
		/// Only a null connection returns false. An unregistered type returns true and so does not
		/// block opening.
		/// </summary>
		public static bool PrepareCustomOpen(Connection connection)
		{
			if (connection == null)
			{
				return false;
			}

			// A registered descriptor can still return false and so stop the custom open.
			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return true;
			}

			return connectionTypeDescriptor.PrepareCustomOpen(connection);
		}

		/// <summary>
		/// Rejects a null add-on or one with an empty AddOnID and returns null. Registration goes
		/// through AddDescriptor, so it reaches the lookups only if it happens before Load builds
		/// them.
		/// </summary>
		public static AddOnConnectionTypeDescriptor RegisterAddOn(ISessionAddOn sessionAddOn, bool isAddOn)
		{
			if (sessionAddOn == null || sessionAddOn.AddOnID == Guid.Empty)
				return null;

			// IsAddOn is set before registration. The connector's Descriptor binding happens
			// inside AddDescriptor.
			var descriptor = new AddOnConnectionTypeDescriptor(sessionAddOn) { IsAddOn = isAddOn };
			AddDescriptor(descriptor, new AddOnConnectionConnectorDescriptor());
			return descriptor;
		}

		public static void SetConnectionString(Connection connection, DataConnectionString connectionString)
		{
			if (connection == null)
			{
				return;
			}

			// Credentials and groups are stored through their own managers, the same places
			// GetConnectionString reads from.
			if (connection.ConnectionType == ConnectionType.Credential)
			{
				CredentialTypeManager.SetConnectionString(connection, connectionString);
				return;
			}

			if (connection.ConnectionType == ConnectionType.Group)
			{
				GroupConnectionTypeManager.SetConnectionString(connection, connectionString);
				return;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return;
			}

			connectionTypeDescriptor.SetConnectionString(connection, connectionString);
		}

		/// <summary>
		/// Precondition: connection must not be null. This setter and those below dereference it
		/// without a check. An unregistered type is silently ignored.
		/// </summary>
		public static void SetHost(Connection connection, string host)
		{
			if (connection.ConnectionType == ConnectionType.Group)
			{
				GroupConnectionTypeManager.SetHost(connection, host);
				return;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return;
			}

			connectionTypeDescriptor.SetHost(connection, host);
		}

		/// <summary>
		/// Same routing as SetHost: groups go to their manager, and every other type, Credential
		/// and DataEntry included, goes to its registry descriptor.
		/// </summary>
		public static void SetHostDomain(Connection connection, string domain)
		{
			if (connection.ConnectionType == ConnectionType.Group)
			{
				GroupConnectionTypeManager.SetHostDomain(connection, domain);
				return;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return;
			}

			connectionTypeDescriptor.SetHostDomain(connection, domain);
		}

		/// <summary>
		/// For groups this stores through SetHostWithPort, which matches GetHostFull reading
		/// GetHostWithPort for groups.
		/// </summary>
		public static void SetHostFull(Connection connection, string host)
		{
			if (connection.ConnectionType == ConnectionType.Group)
			{
				GroupConnectionTypeManager.SetHostWithPort(connection, host);
				return;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return;
			}

			connectionTypeDescriptor.SetHostFull(connection, host);
		}

		/// <summary>
		/// Converts the secure string to a plain string before storing it through the string
		/// overload.
		/// </summary>
		public static bool SetHostPassword(Connection connection, SecureString password)
		{
			return SetHostPassword(connection, StringUtils.FromSecureString(password));
		}

		/// <summary>
		/// Returns false when the type has no descriptor, so the caller can tell the password was
		/// not stored.
		/// </summary>
		public static bool SetHostPassword(Connection connection, string password)
		{
			// Groups return whatever bool their manager reports, so success is decided there.
			if (connection.ConnectionType == ConnectionType.Group)
			{
				return GroupConnectionTypeManager.SetHostPassword(connection, password);
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return false;
			}

			return connectionTypeDescriptor.SetHostPassword(connection, password);
		}

		/// <summary>
		/// There is no group branch here: every type, groups included, goes to its descriptor, and
		/// an unregistered type is skipped without error.
		/// </summary>
		public static void SetHostPort(Connection connection, int port)
		{
			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return;
			}

			connectionTypeDescriptor.SetHostPort(connection, port);
		}

		/// <summary>
		/// Every type goes to its descriptor. An unregistered type leaves the entry unchanged.
		/// </summary>
		public static void SetHostUrl(Connection connection, string url)
		{
			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return;
			}

			connectionTypeDescriptor.SetHostUrl(connection, url);
		}

		public static void SetHostUserName(Connection connection, string userName)
		{
			if (connection.ConnectionType == ConnectionType.Group)
			{
				GroupConnectionTypeManager.SetHostUserName(connection, userName);
				return;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return;
			}

			connectionTypeDescriptor.SetHostUserName(connection, userName);
		}

		/// <summary>
		/// Groups store through their manager. Other types go to their descriptor, and unregistered
		/// ones are skipped.
		/// </summary>
		public static void SetHostWithPort(Connection connection, string host)
		{
			if (connection.ConnectionType == ConnectionType.Group)
			{
				GroupConnectionTypeManager.SetHostWithPort(connection, host);
				return;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return;
			}

			connectionTypeDescriptor.SetHostWithPort(connection, host);
		}

		/// <summary>
		/// Unlike the host setters above, this one tolerates a null entry.
		/// </summary>
		public static void SetPrivateKey(Connection connection, DataPrivateKey privateKey)
		{
			if (connection == null)
			{
				return;
			}

			if (connection.ConnectionType == ConnectionType.Credential)
			{
				CredentialTypeManager.SetPrivateKey(connection, privateKey);
				return;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return;
			}

			connectionTypeDescriptor.SetPrivateKey(connection, privateKey);
		}

		/// <summary>
		/// Like every flag query that follows, this returns false when the type has no descriptor,
		/// so an unregistered type supports nothing.
		/// </summary>
		public static bool SupportAfterDisconnectEvent(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportAfterDisconnectEvent;
		}

		public static bool SupportBatchEdit(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportBatchEdit;
		}

		/// <summary>
		/// Entries from an external repository never support connection strings. Groups support
		/// them only when Universal, and managed credentials only when CentralDirectory.
		/// </summary>
		public static bool SupportConnectionString(Connection connection)
		{
			if (connection == null || connection.IsExternalRepository)
			{
				return false;
			}

			if (connection.ConnectionType == ConnectionType.Group)
			{
				// Answered from the group's own type, without any descriptor. Any group type other
				// than Universal gives false.
				return connection.GroupDetails.GroupType == GroupConnectionType.Universal;
			}
			else if (connection.ConnectionType == ConnectionType.Credential)
			{
				return connection.Credentials.CredentialType == CredentialResolverConnectionType.CentralDirectory;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportConnectionString;
		}

		public static bool SupportConsole(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportConsole;
		}

		public static bool SupportCredentialRepository(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportCredentialRepository;
		}

		public static bool SupportCredentials(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportCredentials;
		}

		public static bool SupportCustomOpen(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportCustomOpen;
		}

		/// <summary>
		/// Entries from an external repository are never embedded. Documents are decided by
		/// DocumentTypeManager.
		/// </summary>
		public static bool SupportEmbedded(Connection connection)
		{
			if (connection == null || connection.IsExternalRepository)
				return false;

			if (connection.ConnectionType == ConnectionType.Document)
				return DocumentTypeManager.SupportEmbedded(connection);

			// Passes the entry's SubMode, so support specific to a sub-mode is taken into account
			// for non-document entries.
			return SupportEmbedded(connection.ConnectionType, connection.ConnectionSubType, connection.SubMode);
		}

		/// <summary>
		/// A positive subMode asks the descriptor about that mode; zero or less uses the general
		/// SupportEmbedded flag.
		/// </summary>
		public static bool SupportEmbedded(ConnectionType connectionType, string connectionSubType, int subMode)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			// For example, subMode 2 asks SupportEmbeddedInSubMode(2), while a subMode of 0 or -1
			// reads the general SupportEmbedded flag.
			if (subMode > 0)
			{
				return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportEmbeddedInSubMode(subMode);
			}

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportEmbedded;
		}

		public static bool SupportExternal(Connection connection)
		{
			if (connection == null || connection.IsExternalRepository)
				return false;

			if (connection.ConnectionType == ConnectionType.Document)
				return DocumentTypeManager.SupportExternal(connection);

			return SupportExternal(connection.ConnectionType, connection.ConnectionSubType, connection.SubMode);
		}

		/// <summary>
		/// Same subMode rule as SupportEmbedded.
		/// </summary>
		public static bool SupportExternal(ConnectionType connectionType, string connectionSubType, int subMode)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			if (subMode > 0)
			{
				return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportExternalInSubMode(subMode);
			}

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportExternal;
		}

		public static bool SupportFullScreen(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportFullscreen;
		}

		public static bool SupportHostRepository(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportHostRepository;
		}

		public static bool SupportLinkableVPN(Connection connection)
		{
			if (connection == null)
			{
				return false;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			// Unlike most flags, this one is asked per entry, so the descriptor receives the whole
			// connection and not only its type.
			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportLinkableVPN(connection);
		}

		/// <summary>
		/// A type that cannot embed always reports None, whatever its own log-close setting.
		/// </summary>
		public static ConnectionLogCloseMode SupportLogCloseEmbedded(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return ConnectionLogCloseMode.None;
			}

			if (!connectionTypeDescriptor.SupportEmbedded)
			{
				return ConnectionLogCloseMode.None;
			}

			// Only reached when the descriptor exists and supports embedding. The descriptor's own
			// mode is then returned unchanged.
			return connectionTypeDescriptor.SupportLogCloseEmbedded;
		}

		/// <summary>
		/// A type that cannot run externally always reports None.
		/// </summary>
		public static ConnectionLogCloseMode SupportLogCloseExternal(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			if (connectionTypeDescriptor == null)
			{
				return ConnectionLogCloseMode.None;
			}

			if (!connectionTypeDescriptor.SupportExternal)
			{
				return ConnectionLogCloseMode.None;
			}

			return connectionTypeDescriptor.SupportLogCloseExternal;
		}

		public static bool SupportNavigateTo(Connection connection)
		{
			if (connection == null)
			{
				return false;
			}

			var connectionTypeDescriptor = Find(connection.ConnectionType, connection.ConnectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportNavigateTo;
		}

		public static bool SupportLogOff(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportLogoff;
		}

		public static bool SupportNetworkScan(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportNetworkScan;
		}

		public static bool SupportNoConsole(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportNoConsole;
		}

		public static bool SupportNoCredentialLogon(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportNoCredentialLogon;
		}

		/// <summary>
		/// Every entry must support logon without credentials. An empty array gives true, and
		/// elements must not be null.
		/// </summary>
		public static bool SupportNoCredentialLogon(Connection[] connections)
		{
			if (connections == null)
			{
				return false;
			}

			foreach (var connection in connections)
			{
				// Stops at the first entry that fails. For [A, B] where A fails, B is never
				// checked.
				if (!SupportNoCredentialLogon(connection.ConnectionType, connection.ConnectionSubType))
				{
					return false;
				}
			}

			return true;
		}

		public static bool SupportOpen(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportOpen;
		}

		public static bool SupportParentHypervisorHost(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportParentHypervisorHost;
		}

		public static bool SupportPing(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportPing;
		}

		public static bool SupportPreConnect(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportPreConnect;
		}

		public static bool SupportReconnectEmbedded(ConnectionType connectionType, string connectionSubType)
		{
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportReconnectEmbedded;
		}

		/// <summary>
		/// Only the types listed here can use the gateway. The web, shell, terminal, telnet and
		/// RemoteOps types qualify only when not run externally.
		/// </summary>
		public static bool SupportSecureGatewayUsage(ConnectionType connectionType, bool isExternal) => connectionType switch
		{
			ConnectionType.Group => true,
			ConnectionType.RDP or ConnectionType.VNC => true,
			ConnectionType.RDGatewayConsole => true,
			ConnectionType.WebBrowser or ConnectionType.SSHShell or ConnectionType.Terminal or ConnectionType.Telnet
				or ConnectionType.RemoteOps => !isExternal,
			_ => false
		};

		/// <summary>
		/// A Terminal entry qualifies only with that exact subtype. For all other types, the
		/// descriptor flag decides.
		/// </summary>
		public static bool SupportSessionRecording(ConnectionType connectionType, string connectionSubType)
		{
			// The lookup runs before the Terminal test, so it still happens when that test then
			// returns false.
			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			// Compared by exact, case-sensitive string equality. Any other Terminal subtype, null
			// included, is refused before the descriptor flag is read.
			if (connectionType == ConnectionType.Terminal && connectionSubType != "GoogleChrome")
			{
				return false;
			}

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportSessionRecording;
		}

		/// <summary>
		/// DataEntry and Group entries always support user settings. Other types follow
		/// SupportConnectionOverrides.
		/// </summary>
		public static bool SupportUserSettings(ConnectionType connectionType, string connectionSubType)
		{
			// DataEntry and Group return before Find, so these two types need no registered
			// descriptor to support user settings.
			if (connectionType == ConnectionType.DataEntry)
			{
				return true;
			}

			if (connectionType == ConnectionType.Group)
			{
				return true;
			}

			var connectionTypeDescriptor = Find(connectionType, connectionSubType);

			return connectionTypeDescriptor != null && connectionTypeDescriptor.SupportConnectionOverrides;
		}

		/// <summary>
		/// Fills the registry once, from the static constructor. The null check on
		/// rdpConnectionTypeDescriptor makes a second call return without adding duplicates. Both
		/// lookups are built by ToLookup only after every built-in descriptor and AddOnManager.Load
		/// have registered. They are snapshots, so a descriptor added after this point shows in
		/// Descriptors and Connectors but not in Find or FindConnector.
		/// </summary>
		[SuppressMessage("ReSharper", "HeapView.ObjectAllocation.Evident")]
		private static void Load()
		{
			if (rdpConnectionTypeDescriptor != null)
			{
				return;
			}

			// Registered first, so the RDP descriptor is the first element of both lists and leads
			// the RDP group in both lookups.
			rdpConnectionTypeDescriptor = new RDPConnectionTypeDescriptor();
			AddDescriptor(rdpConnectionTypeDescriptor, new RDPConnectionConnectorDescriptor());
			AddDescriptor(new VNCConnectionTypeDescriptor(), new VNCConnectionConnectorDescriptor());
			AddDescriptor(new AppleRemoteDesktopConnectionTypeDescriptor(), new AppleRemoteDesktopConnectionConnectorDescriptor());
			AddDescriptor(new BeyondTrustPasswordSafeConnectionTypeDescriptor(), new BeyondTrustPasswordSafeConnectionConnectorDescriptor());
			AddDescriptor(new BeyondTrustPasswordSafeConsoleConnectionTypeDescriptor(), new BeyondTrustPasswordSafeConsoleConnectionConnectorDescriptor());
			AddDescriptor(new CommandLineConnectionTypeDescriptor(), new CommandLineConnectionConnectorDescriptor());
			AddDescriptor(new CyberArkDashboardConnectionTypeDescriptor(), new CyberArkDashboardConnectionConnectorDescriptor());
			AddDescriptor(new CyberArkPSMConnectionTypeDescriptor(), new CyberArkPSMConnectionConnectorDescriptor());
			AddDescriptor(new CyberArkJumpConnectionTypeDescriptor(), new CyberArkJumpConnectionConnectorDescriptor());
			AddDescriptor(new DVLSPamDashboardConnectionTypeDescriptor(), new DVLSPamDashboardConnectionConnectorDescriptor());
			AddDescriptor(new WebBrowserConnectionTypeDescriptor(), new WebBrowserConnectionConnectorDescriptor());
			AddDescriptor(new TeamViewerConnectionTypeDescriptor(), new TeamViewerConnectionConnectorDescriptor());
			AddDescriptor(new LogMeInConnectionTypeDescriptor(), new LogMeInConnectionConnectorDescriptor());
			AddDescriptor(new CitrixWebConnectionTypeDescriptor(), new CitrixWebConnectionConnectorDescriptor());
			AddDescriptor(new PuttyConnectionTypeDescriptor(), new PuttyConnectionConnectorDescriptor());
			AddDescriptor(new FtpConnectionTypeDescriptor(), new FtpConnectionConnectorDescriptor());
			AddDescriptor(new CitrixConnectionTypeDescriptor(), new CitrixConnectionConnectorDescriptor());
			AddDescriptor(new VirtualPCConnectionTypeDescriptor(), new VirtualPCConnectionConnectorDescriptor());
			AddDescriptor(new WindowsVirtualPCConnectionTypeDescriptor(), new WindowsVirtualPCConnectionConnectorDescriptor());
			AddDescriptor(new VMwareConnectionTypeDescriptor(), new VMwareConnectionConnectorDescriptor());
			AddDescriptor(new HyperVConsoleConnectionTypeDescriptor(), new HyperVConsoleConnectionConnectorDescriptor());
			AddDescriptor(new XenServerConsoleConnectionTypeDescriptor(), new XenServerConsoleConnectionConnectorDescriptor());
			AddDescriptor(new VMwareConsoleConnectionTypeDescriptor(), new VMwareConsoleConnectionConnectorDescriptor());
			AddDescriptor(new HostConnectionTypeDescriptor(), new HostConnectionConnectorDescriptor());
			AddDescriptor(new GatewayConnectionTypeDescriptor(), new GatewayConnectionConnectorDescriptor());
			AddDescriptor(new XWindowConnectionTypeDescriptor(), new XWindowConnectionConnectorDescriptor());
			AddDescriptor(new DamewareConnectionTypeDescriptor(), new DamewareConnectionConnectorDescriptor());
			AddDescriptor(new RadminConnectionTypeDescriptor(), new RadminConnectionConnectorDescriptor());
			AddDescriptor(new PCAnywhereConnectionTypeDescriptor(), new PCAnywhereConnectionConnectorDescriptor());
			// Paired with a generic deprecated connector instead of a dedicated one. FindConnector
			// returns that connector for this descriptor's type and subtype.
			AddDescriptor(new RemoteAssistanceConnectionTypeDescriptor(), new DeprecatedConnectionConnectorDescriptor());
			AddDescriptor(new VPNConnectionTypeDescriptor(), new VPNConnectionConnectorDescriptor());
			AddDescriptor(new VirtualBoxConnectionTypeDescriptor(), new VirtualBoxConnectionConnectorDescriptor());
			// These descriptors share the same lists and lookups as the session types.
			// Registration order among them matters only within one ConnectionType group.
			AddDescriptor(new GroupTypeDescriptor(), new GroupConnectorDescriptor());
			AddDescriptor(new RootTypeDescriptor(), new RootConnectorDescriptor());
			AddDescriptor(new CredentialTypeDescriptor(), new CredentialConnectorDescriptor());
			AddDescriptor(new ConnectionDocumentTypeDescriptor(), new ConnectionDocumentConnectorDescriptor());
			AddDescriptor(new ContactDescriptor(), new ContactConnectorDescriptor());
			AddDescriptor(new DataEntryDescriptor(), new DataEntryConnectorDescriptor());
			AddDescriptor(new HpRGSConnectionTypeDescriptor(), new HpRGSConnectionConnectorDescriptor());
			AddDescriptor(new DropBoxExplorerConnectionTypeDescriptor(), new DropBoxExplorerConnectionConnectorDescriptor());
			AddDescriptor(new S3ConnectionTypeDescriptor(), new S3ConnectionConnectorDescriptor());
			AddDescriptor(new DataReportConnectionTypeDescriptor(), new DataReportConnectionConnectorDescriptor());
			AddDescriptor(new DatabaseConnectionTypeDescriptor(), new DatabaseConnectionConnectorDescriptor());
			AddDescriptor(new InventoryReportConnectionTypeDescriptor(), new InventoryReportConnectionConnectorDescriptor());
			AddDescriptor(new ITermConnectionTypeDescriptor(), new ITermConnectionConnectorDescriptor());
			AddDescriptor(new JumpDesktopConnectionTypeDescriptor(), new JumpDesktopConnectionConnectorDescriptor());
			AddDescriptor(new PowerShellConnectionTypeDescriptor(), new PowerShellConnectionConnectorDescriptor());
			AddDescriptor(new IntelAMTConnectionTypeDescriptor(), new IntelAMTConnectionConnectorDescriptor());
			AddDescriptor(new AzureConnectionTypeDescriptor(), new AzureConnectionConnectorDescriptor());
			AddDescriptor(new ScreenConnectConnectionTypeDescriptor(), new ScreenConnectConnectionConnectorDescriptor());
			AddDescriptor(new AzureTableStorageConnectionTypeDescriptor(), new AzureTableStorageConnectionConnectorDescriptor());
			AddDescriptor(new AwsConsoleConnectionTypeDescriptor(), new AwsConsoleConnectionConnectorDescriptor());
			AddDescriptor(new OneDriveExplorerConnectionTypeDescriptor(), new OneDriveExplorerConnectionConnectorDescriptor());
			AddDescriptor(new SNMPReportConnectionTypeDescriptor(), new SNMPReportConnectionConnectorDescriptor());
			AddDescriptor(new SessionToolDescriptor(), new SessionToolConnectorDescriptor());
			AddDescriptor(new ActiveDirectoryConsoleConnectionTypeDescriptor(), new ActiveDirectoryConsoleConnectionConnectorDescriptor());
			AddDescriptor(new ConnectionSyncTypeDescriptor(), new ConnectionSyncConnectorDescriptor());
			AddDescriptor(new PlayListConnectionTypeDescriptor(), new PlayListConnectionConnectorDescriptor());
			AddDescriptor(new TerminalConsoleConnectionTypeDescriptor(), new TerminalConsoleConnectionConnectorDescriptor());
			AddDescriptor(new SpiceworksConnectionTypeDescriptor(), new SpiceworksConnectionConnectorDescriptor());
			AddDescriptor(new ShortcutConnectionTypeDescriptor(), new ShortcutConnectionConnectorDescriptor());
			AddDescriptor(new SplunkConnectionTypeDescriptor(), new SplunkConnectionConnectorDescriptor());
			AddDescriptor(new NativePortForwardConnectionTypeDescriptor(), new NativePortForwardConnectionConnectorDescriptor());
			AddDescriptor(new NativeSshTunnelConnectionTypeDescriptor(), new NativeSshTunnelConnectionConnectorDescriptor());
			AddDescriptor(new NativeSshShellConnectionTypeDescriptor(), new NativeSshShellConnectionConnectorDescriptor());
			AddDescriptor(new NativeTelnetConnectionTypeDescriptor(), new NativeTelnetConnectionConnectorDescriptor());
			AddDescriptor(new NativeSerialConnectionTypeDescriptor(), new NativeSerialConnectionConnectorDescriptor());
			AddDescriptor(new NativeFtpConnectionTypeDescriptor(), new NativeFtpConnectionConnectorDescriptor());
			AddDescriptor(new NativeTftpConnectionTypeDescriptor(), new NativeTftpConnectionConnectorDescriptor());
			AddDescriptor(new NativeScpConnectionTypeDescriptor(), new NativeScpConnectionConnectorDescriptor());
			AddDescriptor(new NativeSftpConnectionTypeDescriptor(), new NativeSftpConnectionConnectorDescriptor());
			AddDescriptor(new DataSourceConnectionTypeDescriptor(), new DataSourceConnectionConnectorDescriptor());
			AddDescriptor(new IDracConnectionTypeDescriptor(), new IDracConnectionConnectorDescriptor());
			AddDescriptor(new ILOConnectionTypeDescriptor(), new ILOConnectionConnectorDescriptor());
			AddDescriptor(new WaykConnectionTypeDescriptor(), new WaykConnectionConnectorDescriptor());
			AddDescriptor(new WaykDenConnectionTypeDescriptor(), new WaykDenConnectionConnectorDescriptor());
			AddDescriptor(new WebDavConnectionTypeDescriptor(), new WebDavConnectionConnectorDescriptor());
			AddDescriptor(new ProxyTunnelConnectionTypeDescriptor(), new ProxyTunnelConnectionConnectorDescriptor());
			AddDescriptor(new GoToAssistConnectionTypeDescriptor(), new GoToAssistConnectionConnectorDescriptor());
			AddDescriptor(new GoogleDriveConnectionTypeDescriptor(), new GoogleDriveConnectionConnectorDescriptor());
			AddDescriptor(new SmartFolderConnectionTypeDescriptor(), new SmartFolderConnectionConnectorDescriptor());
			AddDescriptor(new RepositoryConnectionTypeDescriptor(), new RepositoryConnectionConnectorDescriptor());
			AddDescriptor(new AzureBlobStorageConnectionTypeDescriptor(), new AzureBlobStorageConnectionConnectorDescriptor());
			AddDescriptor(new FileExplorerConnectionTypeDescriptor(), new FileExplorerConnectionConnectorDescriptor());
			AddDescriptor(new VMwareVmrcConnectionTypeDescriptor(), new VMwareVmrcConnectionConnectorDescriptor());
			AddDescriptor(new RDGatewayConsoleConnectionTypeDescriptor(), new RDGatewayConsoleConnectionConnectorDescriptor());
			AddDescriptor(new PamConnectionTypeDescriptor(), new PamConnectionConnectorDescriptor());

			// Anything this registers through AddDescriptor comes after every built-in. A built-in
			// that matches the same type and subtype therefore wins in Find.
			AddOnManager.Load();

			// Group by ConnectionType so Find only scans candidates of one type. Inside a group,
			// order is registration order, and Find returns the first descriptor whose IsOfType
			// matches.
			descriptorsLookup = descriptors.ToLookup(d => d.ConnectionType, g => g);
			// Keyed through connector.Descriptor, which AddDescriptor sets before the connector is
			// stored. A connector whose Descriptor is null would throw here.
			descriptorConnectorsLookup = connectors.ToLookup(d => d.Descriptor.ConnectionType, g => g);
			// Uses the RDP descriptor kept in rdpConnectionTypeDescriptor, so this must run after
			// that field is assigned above.
			InstallationPathManager.RegisterGlobalInstallationPaths(rdpConnectionTypeDescriptor.InstallationPathInfoList);
		}
	}
}

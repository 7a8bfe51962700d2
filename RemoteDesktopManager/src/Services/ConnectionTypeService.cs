/*
 * Exposes connection-type lookups, capability checks, and host, credential, private key and URL
 * accessors as an instance service. Every call, with its arguments, goes to the static
 * ConnectionTypeManager, and its result is returned untouched. The class has no fields, so any
 * state lives in the manager and all instances behave alike. Members marked override let code that
 * holds the generic BaseConnectionTypeService reach the same manager calls; the rest are not part
 * of the base class.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// Closing the base over ConnectionType and ConnectionTypeDescriptor fixes the key and result
    /// types that the overriding Find works with.
    /// </summary>
    public class ConnectionTypeService : BaseConnectionTypeService<ConnectionType, ConnectionTypeDescriptor>, IConnectionTypeService
    {
        /// <summary>
        /// Read from ConnectionTypeManager on each access with no cache here, so the array seen is
        /// whatever the manager holds at that moment.
        /// </summary>
        public override IConnectionTypeDescriptor[] Descriptors => ConnectionTypeManager.Descriptors;

        /// <summary>
        /// nameof gives the literal "ConnectionTypeService", so renaming the class changes this
        /// value for anything that compares against it.
        /// </summary>
        public override string ServiceName => nameof(ConnectionTypeService);

        /// <summary>
        /// No null or state check happens here; the connection reaches the manager's AfterConnect
        /// exactly as passed.
        /// </summary>
        public void AfterConnect(Business.Connection connection)
        {
            ConnectionTypeManager.AfterConnect(connection);
        }

        /// <summary>
        /// Needs only the type and subtype pair, not a connection instance.
        /// </summary>
        public BaseConnectionOverride CreateConnectionOverride(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.CreateConnectionOverride(connectionType, connectionSubType);
        }

        /// <summary>
        /// This lookup starts from a connection; the override below answers from a type and subtype
        /// pair, and each maps to its own manager overload.
        /// </summary>
        public ConnectionTypeDescriptor Find(Business.Connection connection)
        {
            return ConnectionTypeManager.Find(connection);
        }

        /// <summary>
        /// Because this is an override, generic code calling Find through BaseConnectionTypeService
        /// also lands on ConnectionTypeManager.
        /// </summary>
        public override ConnectionTypeDescriptor Find(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.Find(connectionType, connectionSubType);
        }

        public ConnectionRootType GetConnectionRootType(Business.Connection connection)
        {
            return ConnectionTypeManager.GetConnectionRootType(connection);
        }

        public string GetDefaultOS(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.GetDefaultOS(connectionType, connectionSubType);
        }

        /// <summary>
        /// Comes from its own manager method, not from GetHostPort.
        /// </summary>
        public int GetDefaultPort(Business.Connection connection)
        {
            return ConnectionTypeManager.GetDefaultPort(connection);
        }

        public BaseConnectionTypeDescriptor GetDescriptor(Business.Connection connection)
        {
            return ConnectionTypeManager.GetDescriptor(connection);
        }

        /// <summary>
        /// The manager's second argument is fixed at false, so callers of this service cannot ask
        /// for the other mode.
        /// </summary>
        public override string GetHost(Business.Connection connection)
        {
            return ConnectionTypeManager.GetHost(connection, false);
        }

        /// <summary>
        /// global:: is needed because inside Daldevel.RemoteDesktopManager.Services an unqualified
        /// RemoteDesktopManager binds to the Daldevel.RemoteDesktopManager namespace, not the root
        /// namespace that holds AddOn.
        /// </summary>
        public global::RemoteDesktopManager.AddOn.CredentialInfo GetHostCredentialInfo(Business.Connection connection, bool resolving = true)
        {
            return ConnectionTypeManager.GetHostCredentialInfo(connection, resolving);
        }

        /// <summary>
        /// C# takes default argument values from the static type at the call site. This default of
        /// true applies through a ConnectionTypeService reference, while a call through the base
        /// class uses the base's declared default.
        /// </summary>
        public override string GetHostDomain(Business.Connection connection, bool resolving = true)
        {
            return ConnectionTypeManager.GetHostDomain(connection, resolving);
        }

        public override string GetHostExtended(Business.Connection connection)
        {
            return ConnectionTypeManager.GetHostExtended(connection);
        }

        public override string GetHostFull(Business.Connection connection)
        {
            return ConnectionTypeManager.GetHostFull(connection);
        }

        public override bool GetHostHasPromptForCredentials(Business.Connection connection)
        {
            return ConnectionTypeManager.GetHostHasPromptForCredentials(connection);
        }

        /// <summary>
        /// Unlike the bool flags on the other host getters, resolution here is a
        /// CredentialResolveMode that defaults to Resolve; the same call-site rule for defaults
        /// applies.
        /// </summary>
        public override string GetHostPassword(Business.Connection connection, CredentialResolveMode resolving = CredentialResolveMode.Resolve)
        {
            return ConnectionTypeManager.GetHostPassword(connection, resolving);
        }

        public override int GetHostPort(Business.Connection connection)
        {
            return ConnectionTypeManager.GetHostPort(connection);
        }

        public override string GetHostUserName(Business.Connection connection, bool resolving = true)
        {
            return ConnectionTypeManager.GetHostUserName(connection, resolving);
        }

        public override string GetHostWithPort(Business.Connection connection)
        {
            return ConnectionTypeManager.GetHostWithPort(connection);
        }

        public string GetParameterValue(Business.Connection connection)
        {
            return ConnectionTypeManager.GetParameterValue(connection);
        }

        /// <summary>
        /// This getter and SetPrivateKey further down go to matching manager methods; resolving
        /// defaults to true, as on the other credential getters.
        /// </summary>
        public DataPrivateKey GetPrivateKey(Business.Connection connection, bool resolving = true)
        {
            return ConnectionTypeManager.GetPrivateKey(connection, resolving);
        }

        /// <summary>
        /// There are two routes to the same kind of ID: from an existing connection, or from a type
        /// and subtype pair through the overload below.
        /// </summary>
        public string GetTypeID(Business.Connection connection)
        {
            return ConnectionTypeManager.GetTypeID(connection);
        }

        public string GetTypeID(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.GetTypeID(connectionType, connectionSubType);
        }

        public override string GetTypeName(Business.Connection connection)
        {
            return ConnectionTypeManager.GetTypeName(connection);
        }

        /// <summary>
        /// Overloads are bound at compile time from the argument's declared type; each goes to the
        /// manager overload with the same parameter type.
        /// </summary>
        public WebBrowserExtensionMode GetWebBrowserExtensionMode(WebConnection webConnection)
        {
            return ConnectionTypeManager.GetWebBrowserExtensionMode(webConnection);
        }

        public WebBrowserExtensionMode GetWebBrowserExtensionMode(DataEntryConnection dataEntryConnection)
        {
            return ConnectionTypeManager.GetWebBrowserExtensionMode(dataEntryConnection);
        }

        /// <summary>
        /// Support can be asked of a connection or of a bare type and subtype pair.
        /// </summary>
        public bool IsSupported(Business.Connection connection)
        {
            return ConnectionTypeManager.IsSupported(connection);
        }

        public bool IsSupported(ConnectionType type, string subType)
        {
            return ConnectionTypeManager.IsSupported(type, subType);
        }

        /// <summary>
        /// The host setters return nothing and do not validate the value before passing it on.
        /// </summary>
        public override void SetHost(Business.Connection connection, string host)
        {
            ConnectionTypeManager.SetHost(connection, host);
        }

        public override void SetHostDomain(Business.Connection connection, string domain)
        {
            ConnectionTypeManager.SetHostDomain(connection, domain);
        }

        public override void SetHostFull(Business.Connection connection, string host)
        {
            ConnectionTypeManager.SetHostFull(connection, host);
        }

        /// <summary>
        /// The plain string and SecureString overloads each reach the manager overload of the same
        /// type, and its bool comes back unchanged.
        /// </summary>
        public override bool SetHostPassword(Business.Connection connection, string password)
        {
            return ConnectionTypeManager.SetHostPassword(connection, password);
        }

        public override bool SetHostPassword(Business.Connection connection, System.Security.SecureString password)
        {
            return ConnectionTypeManager.SetHostPassword(connection, password);
        }

        /// <summary>
        /// The port is passed on without a range check here.
        /// </summary>
        public override void SetHostPort(Business.Connection connection, int port)
        {
            ConnectionTypeManager.SetHostPort(connection, port);
        }

        public override void SetHostUserName(Business.Connection connection, string userName)
        {
            ConnectionTypeManager.SetHostUserName(connection, userName);
        }

        public override void SetHostWithPort(Business.Connection connection, string host)
        {
            ConnectionTypeManager.SetHostWithPort(connection, host);
        }

        /// <summary>
        /// The two URL getters map to separate manager methods; GetHostUrlMain is not derived from
        /// GetHostUrl in this class.
        /// </summary>
        public string GetHostUrl(Business.Connection connection)
        {
            return ConnectionTypeManager.GetHostUrl(connection);
        }

        public string GetHostUrlMain(Business.Connection connection)
        {
            return ConnectionTypeManager.GetHostUrlMain(connection);
        }

        public void SetHostUrl(Business.Connection connection, string url)
        {
            ConnectionTypeManager.SetHostUrl(connection, url);
        }

        public void SetPrivateKey(Business.Connection connection, DataPrivateKey privateKey)
        {
            ConnectionTypeManager.SetPrivateKey(connection, privateKey);
        }

        /// <summary>
        /// Most of the capability checks below take a type and subtype pair and need no connection.
        /// SupportConnectionString and SupportNavigateTo take only a connection, and
        /// SupportNoCredentialLogon also has an array form.
        /// </summary>
        public bool SupportBatchEdit(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.SupportBatchEdit(connectionType, connectionSubType);
        }

        public bool SupportConnectionString(Business.Connection connection)
        {
            return ConnectionTypeManager.SupportConnectionString(connection);
        }

        public bool SupportConsole(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.SupportConsole(connectionType, connectionSubType);
        }

        public bool SupportEmbedded(Business.Connection connection)
        {
            return ConnectionTypeManager.SupportEmbedded(connection);
        }

        /// <summary>
        /// subMode is forwarded with no range check, and the same holds for SupportExternal's
        /// subMode.
        /// </summary>
        public bool SupportEmbedded(ConnectionType connectionType, string connectionSubType, int subMode)
        {
            return ConnectionTypeManager.SupportEmbedded(connectionType, connectionSubType, subMode);
        }

        public bool SupportExternal(Business.Connection connection)
        {
            return ConnectionTypeManager.SupportExternal(connection);
        }

        public bool SupportExternal(ConnectionType connectionType, string connectionSubType, int subMode)
        {
            return ConnectionTypeManager.SupportExternal(connectionType, connectionSubType, subMode);
        }

        public bool SupportFullScreen(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.SupportFullScreen(connectionType, connectionSubType);
        }

        /// <summary>
        /// These two return a ConnectionLogCloseMode rather than a bool, one for embedded and one
        /// for external.
        /// </summary>
        public ConnectionLogCloseMode SupportLogCloseEmbedded(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.SupportLogCloseEmbedded(connectionType, connectionSubType);
        }

        public ConnectionLogCloseMode SupportLogCloseExternal(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.SupportLogCloseExternal(connectionType, connectionSubType);
        }

        public bool SupportLogOff(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.SupportLogOff(connectionType, connectionSubType);
        }

        public bool SupportNavigateTo(Business.Connection connection)
        {
            return ConnectionTypeManager.SupportNavigateTo(connection);
        }

        public bool SupportNoConsole(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.SupportNoConsole(connectionType, connectionSubType);
        }

        /// <summary>
        /// The whole array goes to the manager in one call; null or empty arrays are not screened
        /// here.
        /// </summary>
        public bool SupportNoCredentialLogon(Business.Connection[] connections)
        {
            return ConnectionTypeManager.SupportNoCredentialLogon(connections);
        }

        public bool SupportNoCredentialLogon(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.SupportNoCredentialLogon(connectionType, connectionSubType);
        }

        public bool SupportOpen(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.SupportOpen(connectionType, connectionSubType);
        }

        public bool SupportReconnectEmbedded(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.SupportReconnectEmbedded(connectionType, connectionSubType);
        }

        /// <summary>
        /// Takes no subtype, only the type plus an isExternal flag, unlike its neighbours.
        /// </summary>
        public bool SupportSecureGatewayUsage(ConnectionType connectionType, bool isExternal)
        {
            return ConnectionTypeManager.SupportSecureGatewayUsage(connectionType, isExternal);
        }

        public bool SupportSessionRecording(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.SupportSessionRecording(connectionType, connectionSubType);
        }

        public bool SupportUserSettings(ConnectionType connectionType, string connectionSubType)
        {
            return ConnectionTypeManager.SupportUserSettings(connectionType, connectionSubType);
        }
    }
}

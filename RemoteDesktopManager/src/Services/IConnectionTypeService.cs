/*
 * Extends IBaseConnectionTypeService, with ConnectionType and ConnectionTypeDescriptor as type
 * arguments. The added members work either on a Business.Connection or on a ConnectionType plus a
 * sub-type string. They cover descriptor and type-ID lookups, paired getters and setters for host,
 * port, domain, user name, password, URL and private key, and Support* queries about which
 * features a type allows. SupportEmbedded and SupportExternal come in both forms, one taking a
 * whole Connection and one taking the type, sub-type and an integer sub-mode.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered ConnectionTypeService.
    /// </summary>
    public interface IConnectionTypeService : IBaseConnectionTypeService<ConnectionType, ConnectionTypeDescriptor>
    {
        void AfterConnect(Business.Connection connection);
        BaseConnectionOverride CreateConnectionOverride(ConnectionType connectionType, string connectionSubType);
        /// <summary>
        /// Find returns ConnectionTypeDescriptor, while GetDescriptor below returns
        /// BaseConnectionTypeDescriptor.
        /// </summary>
        ConnectionTypeDescriptor Find(Business.Connection connection);
        ConnectionRootType GetConnectionRootType(Business.Connection connection);
        string GetDefaultOS(ConnectionType connectionType, string connectionSubType);
        int GetDefaultPort(Business.Connection connection);
        BaseConnectionTypeDescriptor GetDescriptor(Business.Connection connection);
        string GetHost(Business.Connection connection);
        /// <summary>
        /// It is qualified with global:: for the same reason as ExtractCredentials in
        /// IConnectionService: a bare RemoteDesktopManager here would resolve to
        /// Daldevel.RemoteDesktopManager.
        /// </summary>
        global::RemoteDesktopManager.AddOn.CredentialInfo GetHostCredentialInfo(Business.Connection connection, bool resolving = true);
        string GetHostDomain(Business.Connection connection, bool resolving = true);
        string GetHostExtended(Business.Connection connection);
        string GetHostFull(Business.Connection connection);
        bool GetHostHasPromptForCredentials(Business.Connection connection);
        /// <summary>
        /// Password resolution defaults to CredentialResolveMode.Resolve here, while
        /// IDataEntryConnectionTypeService.GetHostPassword defaults to Full. Which default applies
        /// depends on which interface the call goes through.
        /// </summary>
        string GetHostPassword(Business.Connection connection, CredentialResolveMode resolving = CredentialResolveMode.Resolve);
        int GetHostPort(Business.Connection connection);
        /// <summary>
        /// The user-name, domain, credential-info and private-key getters take a plain bool for
        /// resolving, which defaults to true, rather than a CredentialResolveMode.
        /// </summary>
        string GetHostUserName(Business.Connection connection, bool resolving = true);
        string GetHostWithPort(Business.Connection connection);
        string GetParameterValue(Business.Connection connection);
        DataPrivateKey GetPrivateKey(Business.Connection connection, bool resolving = true);
        string GetTypeID(Business.Connection connection);
        string GetTypeID(ConnectionType connectionType, string connectionSubType);
        string GetTypeName(Business.Connection connection);
        /// <summary>
        /// The compiler picks between these two overloads by the static type of the argument,
        /// WebConnection or DataEntryConnection.
        /// </summary>
        WebBrowserExtensionMode GetWebBrowserExtensionMode(WebConnection webConnection);
        WebBrowserExtensionMode GetWebBrowserExtensionMode(DataEntryConnection dataEntryConnection);
        bool IsSupported(Business.Connection connection);
        bool IsSupported(ConnectionType type, string subType);
        /// <summary>
        /// Each Set* member pairs with a Get* member of the same suffix. All of them return void
        /// except SetHostPassword, which returns bool.
        /// </summary>
        void SetHost(Business.Connection connection, string host);
        void SetHostDomain(Business.Connection connection, string domain);
        void SetHostFull(Business.Connection connection, string host);
        bool SetHostPassword(Business.Connection connection, string password);
        /// <summary>
        /// This overload lets a caller hand over the password as a SecureString instead of a
        /// string; both overloads return bool.
        /// </summary>
        bool SetHostPassword(Business.Connection connection, System.Security.SecureString password);
        void SetHostPort(Business.Connection connection, int port);
        void SetHostUserName(Business.Connection connection, string userName);
        void SetHostWithPort(Business.Connection connection, string host);
        string GetHostUrl(Business.Connection connection);
        string GetHostUrlMain(Business.Connection connection);
        void SetHostUrl(Business.Connection connection, string url);
        void SetPrivateKey(Business.Connection connection, DataPrivateKey privateKey);
        bool SupportBatchEdit(ConnectionType connectionType, string connectionSubType);
        bool SupportConnectionString(Business.Connection connection);
        bool SupportConsole(ConnectionType connectionType, string connectionSubType);
        bool SupportEmbedded(Business.Connection connection);
        /// <summary>
        /// subMode is a plain int with no named values in this contract. The Connection overload
        /// above takes no such argument.
        /// </summary>
        bool SupportEmbedded(ConnectionType connectionType, string connectionSubType, int subMode);
        bool SupportExternal(Business.Connection connection);
        bool SupportExternal(ConnectionType connectionType, string connectionSubType, int subMode);
        bool SupportFullScreen(ConnectionType connectionType, string connectionSubType);
        ConnectionLogCloseMode SupportLogCloseEmbedded(ConnectionType connectionType, string connectionSubType);
        ConnectionLogCloseMode SupportLogCloseExternal(ConnectionType connectionType, string connectionSubType);
        bool SupportLogOff(ConnectionType connectionType, string connectionSubType);
        bool SupportNavigateTo(Business.Connection connection);
        bool SupportNoConsole(ConnectionType connectionType, string connectionSubType);
        /// <summary>
        /// This array overload answers for a whole selection at once, next to the type and sub-type
        /// overload below.
        /// </summary>
        bool SupportNoCredentialLogon(Business.Connection[] connections);
        bool SupportNoCredentialLogon(ConnectionType connectionType, string connectionSubType);
        bool SupportOpen(ConnectionType connectionType, string connectionSubType);
        bool SupportReconnectEmbedded(ConnectionType connectionType, string connectionSubType);
        /// <summary>
        /// Unlike the other Support* queries, this one takes no sub-type; it takes an isExternal
        /// bool instead.
        /// </summary>
        bool SupportSecureGatewayUsage(ConnectionType connectionType, bool isExternal);
        bool SupportSessionRecording(ConnectionType connectionType, string connectionSubType);
        bool SupportUserSettings(ConnectionType connectionType, string connectionSubType);
    }
}


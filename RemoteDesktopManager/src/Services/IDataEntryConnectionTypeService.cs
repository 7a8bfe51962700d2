/*
 * Extends IBaseConnectionTypeService for DataEntryConnectionType with creation from a
 * DataEntryTemplate and with host and credential getters. It also adds Touch* members, most of
 * which take a Connection and an OpenSessionComment prompt. The getters match those on
 * IConnectionTypeService in name but not in every default.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered DataEntryConnectionTypeService.
    /// </summary>
    public interface IDataEntryConnectionTypeService : IBaseConnectionTypeService<DataEntryConnectionType, DataEntryConnectionTypeDescriptor>
    {
        DataEntryTemplate[] Templates { get; }
        /// <summary>
        /// Templates returns DataEntryTemplate objects, the type this method takes.
        /// </summary>
        Connection CreateConnection(DataEntryTemplate dataEntryTemplate);
        ConnectionDisplayMode GetDataEntryDisplayMode(ConnectionDisplayMode displayMode);
        ConnectionCustomAction[] GetEnabledClipboardCustomAction(Connection connection);
        string GetHost(Connection connection);
        string GetHostDomain(Connection connection, bool resolving = true);
        /// <summary>
        /// This defaults to CredentialResolveMode.Full, unlike the Resolve default on
        /// IConnectionTypeService.GetHostPassword.
        /// </summary>
        string GetHostPassword(Connection connection, CredentialResolveMode resolveMode = CredentialResolveMode.Full);
        int GetHostPort(Connection connection);
        string GetHostUserName(Connection connection, bool resolving = true);
        string GetHostWithPort(Connection connection);
        string GetTypeID(DataEntryConnectionType connectionType, string connectionSubType);
        void SuppliedLoginCredentials(Connection connection, OpenSessionComment comment);
        void TouchCopyConnectionString(Connection connection, OpenSessionComment prompt);
        /// <summary>
        /// A call with only a connection and a label binds to the two-parameter overload below,
        /// because C# prefers the candidate that needs no defaults. This overload is reached only
        /// when a prompt or a ConnectionLogMessage is also passed, and logMessage defaults to
        /// CopyCustomData.
        /// </summary>
        void TouchCopyCustomData(Connection connection, string customDataLabel, OpenSessionComment prompt = null, ConnectionLogMessage logMessage = ConnectionLogMessage.CopyCustomData);
        void TouchCopyCustomData(Connection connection, string customDataLabel);
        void TouchCopyDomain(Connection connection, OpenSessionComment prompt, string description);
        void TouchCopyPassword(Connection connection, OpenSessionComment prompt, string description);
        void TouchCopyUserName(Connection connection, OpenSessionComment prompt, string description);
        /// <summary>
        /// Unlike the other Touch* members, this one takes two Connection arguments and a
        /// CredentialRepositoryDestination instead of a prompt.
        /// </summary>
        void TouchCredentialUsed(Connection credential, Connection connection, CredentialRepositoryDestination destination);
        void TouchExecuteTypingMacro(Connection connection, OpenSessionComment prompt);
        void TouchLoginCredentials(Connection connection, OpenSessionComment prompt);
        void TouchViewPassword(Connection connection, OpenSessionComment prompt, string description = "");
    }
}


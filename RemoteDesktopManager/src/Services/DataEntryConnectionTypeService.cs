/*
 * Gives callers an instance service for data-entry connection types by forwarding its members,
 * apart from ServiceName, to DataEntryConnectionTypeManager, which holds the logic and data. The
 * class has no fields, so every instance reads and changes the same manager-side state. Results
 * depend only on what the manager returns at call time. The descriptor, Find and host members
 * override the generic base service, which is bound here to DataEntryConnectionType and
 * DataEntryConnectionTypeDescriptor. The template, clipboard and Touch methods pass their
 * connection, prompt and description arguments straight through.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class DataEntryConnectionTypeService : BaseConnectionTypeService<DataEntryConnectionType, DataEntryConnectionTypeDescriptor>, IDataEntryConnectionTypeService
    {
        /// <summary>
        /// Read on every access rather than cached, so callers see whatever descriptor array the
        /// manager holds at that moment; it is typed as the interface array the base class
        /// requires.
        /// </summary>
        public override IConnectionTypeDescriptor[] Descriptors => DataEntryConnectionTypeManager.Descriptors;

        public override string ServiceName { get => nameof(DataEntryConnectionTypeService); }

        /// <summary>
        /// Re-read from the manager on each access, like Descriptors; items from this array are the
        /// input CreateConnection takes.
        /// </summary>
        public DataEntryTemplate[] Templates => DataEntryConnectionTypeManager.Templates;

        public Connection CreateConnection(DataEntryTemplate dataEntryTemplate)
        {
            return DataEntryConnectionTypeManager.CreateConnection(dataEntryTemplate);
        }

        /// <summary>
        /// Overrides the base lookup and returns the typed descriptor; it takes the same type and
        /// sub-type pair as GetTypeID, so both methods key on identical inputs.
        /// </summary>
        public override DataEntryConnectionTypeDescriptor Find(DataEntryConnectionType connectionType, string connectionSubType)
        {
            return DataEntryConnectionTypeManager.Find(connectionType, connectionSubType);
        }

        public ConnectionDisplayMode GetDataEntryDisplayMode(ConnectionDisplayMode displayMode)
        {
            return DataEntryConnectionTypeManager.GetDataEntryDisplayMode(displayMode);
        }

        public ConnectionCustomAction[] GetEnabledClipboardCustomAction(Connection connection)
        {
            return DataEntryConnectionTypeManager.GetEnabledClipboardCustomAction(connection);
        }

        public override string GetHost(Connection connection)
        {
            return DataEntryConnectionTypeManager.GetHost(connection);
        }

        public override string GetHostDomain(Connection connection, bool resolving = true)
        {
            return DataEntryConnectionTypeManager.GetHostDomain(connection);
        }

        public override string GetHostPassword(Connection connection, CredentialResolveMode resolveMode = CredentialResolveMode.Full)
        {
            return DataEntryConnectionTypeManager.GetHostPassword(connection);
        }

        public override int GetHostPort(Connection connection)
        {
            return DataEntryConnectionTypeManager.GetHostPort(connection);
        }

        public override string GetHostUserName(Connection connection, bool resolving = true)
        {
            return DataEntryConnectionTypeManager.GetHostUserName(connection);
        }

        public override string GetHostWithPort(Connection connection)
        {
            return DataEntryConnectionTypeManager.GetHostWithPort(connection);
        }

        public string GetTypeID(DataEntryConnectionType connectionType, string connectionSubType)
        {
            return DataEntryConnectionTypeManager.GetTypeID(connectionType, connectionSubType);
        }

        public void SuppliedLoginCredentials(Connection connection, OpenSessionComment comment)
        {
            DataEntryConnectionTypeManager.SuppliedLoginCredentials(connection, comment);
        }

        public void TouchCopyConnectionString(Connection connection, OpenSessionComment prompt)
        {
            DataEntryConnectionTypeManager.TouchCopyConnectionString(connection, prompt);
        }

        /// <summary>
        /// The default prompt and log message are compiled into each call site, so changing them
        /// here does not alter callers that are already compiled.
        /// </summary>
        public void TouchCopyCustomData(Connection connection, string customDataLabel, OpenSessionComment prompt = null, ConnectionLogMessage logMessage = ConnectionLogMessage.CopyCustomData)
        {
            DataEntryConnectionTypeManager.TouchCopyCustomData(connection, customDataLabel, prompt, logMessage);
        }

        /// <summary>
        /// A call with only a connection and a label binds to this overload, because C# prefers the
        /// candidate that needs no defaulted arguments. It passes null and CopyCustomData
        /// explicitly, the same values as the other overload's defaults, so both paths reach the
        /// manager with identical arguments.
        /// </summary>
        public void TouchCopyCustomData(Connection connection, string customDataLabel)
        {
            DataEntryConnectionTypeManager.TouchCopyCustomData(connection, customDataLabel, null, ConnectionLogMessage.CopyCustomData);
        }

        public void TouchCopyDomain(Connection connection, OpenSessionComment prompt, string description)
        {
            DataEntryConnectionTypeManager.TouchCopyDomain(connection, prompt, description);
        }

        public void TouchCopyPassword(Connection connection, OpenSessionComment prompt, string description)
        {
            DataEntryConnectionTypeManager.TouchCopyPassword(connection, prompt, description);
        }

        public void TouchCopyUserName(Connection connection, OpenSessionComment prompt, string description)
        {
            DataEntryConnectionTypeManager.TouchCopyUserName(connection, prompt, description);
        }

        /// <summary>
        /// Takes two Connection objects, the credential entry first and the connection it was used
        /// for second; swapping them still compiles because both share a type, so the argument
        /// order must be kept.
        /// </summary>
        public void TouchCredentialUsed(Connection credential, Connection connection, CredentialRepositoryDestination destination)
        {
            DataEntryConnectionTypeManager.TouchCredentialUsed(credential, connection, destination);
        }

        public void TouchExecuteTypingMacro(Connection connection, OpenSessionComment prompt)
        {
            DataEntryConnectionTypeManager.TouchExecuteTypingMacro(connection, prompt);
        }

        public void TouchLoginCredentials(Connection connection, OpenSessionComment prompt)
        {
            DataEntryConnectionTypeManager.TouchLoginCredentials(connection, prompt);
        }

        /// <summary>
        /// The description defaults to empty, so callers may omit it here, unlike the other Touch
        /// copy methods where it is required.
        /// </summary>
        public void TouchViewPassword(Connection connection, OpenSessionComment prompt, string description = "")
        {
            DataEntryConnectionTypeManager.TouchViewPassword(connection, prompt, description);
        }
    }
}

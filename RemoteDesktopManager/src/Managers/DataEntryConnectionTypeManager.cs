/*
 * Keeps a static registry of data entry type descriptors and web login templates, and answers
 * questions about data entry connections from it. The static constructor fills both lists once:
 * Load registers the descriptors in a fixed order, then the templates are sorted by name. Find,
 * IsSupported and GetEnabledClipboardCustomAction search the descriptors in that registration
 * order. CreateConnection builds new entries, and GetDefaultAction combines an entry's own default
 * action with the global options to pick an open mode. The Touch methods write an audit log line
 * when a credential or sensitive field of an entry is copied, viewed or used, and do nothing for a
 * null connection.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;
using DaldevelImage = Daldevel.Drawing.Image;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class DataEntryConnectionTypeManager
    {
        /// <summary>
        /// Descriptor registry, filled by Load; its order decides which descriptor Find returns
        /// first and the order of the clipboard actions.
        /// </summary>
        private static readonly List<DataEntryConnectionTypeDescriptor> descriptors;
        /// <summary>
        /// Login templates, sorted by name once loading is done.
        /// </summary>
        private static readonly List<DataEntryTemplate> templates;

        /// <summary>
        /// Load must run before the sort, so that templates added while loading end up in name
        /// order as well.
        /// </summary>
        static DataEntryConnectionTypeManager()
        {
            descriptors = new List<DataEntryConnectionTypeDescriptor>();
            templates = new List<DataEntryTemplate>();

            Load();

            // Ordinal comparison sorts by character code, so "Zeta" comes before "alpha" and the
            // result does not depend on the current culture.
            templates.Sort(delegate(DataEntryTemplate templateA, DataEntryTemplate templateB)
            {
                return string.Compare(templateA.Name, templateB.Name, StringComparison.Ordinal);
            });
        }

        /// <summary>
        /// ToArray returns a new array on each call, so callers cannot add or remove registry
        /// entries; the descriptor objects themselves are shared.
        /// </summary>
        public static DataEntryConnectionTypeDescriptor[] Descriptors
        {
            get
            {
                return descriptors.ToArray();
            }
        }

        public static DataEntryTemplate[] Templates
        {
            get
            {
                return templates.ToArray();
            }
        }

        /// <summary>
        /// A null template yields null rather than an entry.
        /// </summary>
        public static Connection CreateConnection(DataEntryTemplate dataEntryTemplate)
        {
            if (dataEntryTemplate == null)
            {
                return null;
            }

            var connection = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, true);
            // The new entry is typed Generic with an empty subtype, so GetDefaultAction can later
            // resolve its LaunchUrl action to a tabbed open.
            connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Generic, string.Empty));
            connection.Name = dataEntryTemplate.Name;
            connection.DataEntry.DefaultAction = DefaultEntryAction.LaunchUrl;
            // The template's first URL becomes the entry's URL, so the template needs at least one
            // URL.
            connection.DataEntry.Url = dataEntryTemplate.Urls[0];

            return connection;
        }

        /// <summary>
        /// Builds an empty entry of the given type with an empty subtype; unlike the template
        /// overload, it sets no name, URL or default action.
        /// </summary>
        public static Connection CreateConnection(DataEntryConnectionType connectionType)
        {
            var connection = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, false);
            connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(connectionType, string.Empty));

            return connection;
        }

        /// <summary>
        /// Returns the first registered descriptor whose type matches and whose subtype matches
        /// ignoring case, or null when none matches.
        /// </summary>
        public static DataEntryConnectionTypeDescriptor Find(DataEntryConnectionType connectionType, string connectionSubType)
        {
            // A null subtype is treated as empty, so it matches descriptors whose SubType is the
            // empty string.
            connectionSubType = connectionSubType ?? string.Empty;

            foreach (var descriptor in descriptors)
            {
                // Uppercasing both sides makes "Bank" and "BANK" compare equal.
                if (descriptor.ConnectionType == connectionType && descriptor.SubType.ToUpper() == connectionSubType.ToUpper())
                {
                    return descriptor;
                }
            }

            return null;
        }

        /// <summary>
        /// Tabbed and Default pass through unchanged; any other mode reads the global data entry
        /// display option and then resolves to Tabbed.
        /// </summary>
        public static ConnectionDisplayMode GetDataEntryDisplayMode(ConnectionDisplayMode displayMode)
        {
            if (displayMode == ConnectionDisplayMode.Tabbed)
            {
                return ConnectionDisplayMode.Tabbed;
            }
            else if (displayMode == ConnectionDisplayMode.Default)
            {
                return ConnectionDisplayMode.Default;
            }
            else
            {
                var value = OptionManager.Options.DefaultDataEntryDisplayMode;
                return ConnectionDisplayMode.Tabbed;
            }
        }

        /// <summary>
        /// An entry set to None falls back to the global default action. LaunchNone, LaunchUrl and
        /// OpenWebLogin need a Generic or Web entry with a non-empty main URL, otherwise the result
        /// is Default. Example: a Web entry with a main URL and LaunchUrl gives Tabbed; the same
        /// entry with an empty main URL gives Default.
        /// </summary>
        public static OpenConnectionMode GetDefaultAction(Connection connection)
        {
            if (connection == null)
            {
                return OpenConnectionMode.Default;
            }

            var dataEntryDefaultAction = connection.DataEntry.DefaultAction;

            if (dataEntryDefaultAction == DefaultEntryAction.None)
            {
                dataEntryDefaultAction = OptionManager.Options.DefaultDataEntryAction;
            }

            // For these three actions the condition reads as (not Generic and not Web) or empty
            // main URL, because && binds tighter than ||.
            if (dataEntryDefaultAction == DefaultEntryAction.LaunchNone ||
                dataEntryDefaultAction == DefaultEntryAction.LaunchUrl ||
                dataEntryDefaultAction == DefaultEntryAction.OpenWebLogin)
            {
                if (!connection.DataEntry.HasType(DataEntryConnectionType.Generic) &&
                    !connection.DataEntry.HasType(DataEntryConnectionType.Web) ||
                    string.IsNullOrEmpty(connection.DataEntry.UrlMain))
                {
                    return OpenConnectionMode.Default;
                }
            }

            switch (dataEntryDefaultAction)
            {
                // Reached only when the global option is also None; only Generic entries with a
                // main URL open, either tabbed or as a web login depending on the display mode.
                case DefaultEntryAction.None:
                    if (connection.DataEntry.HasType(DataEntryConnectionType.Generic) && !string.IsNullOrEmpty(connection.DataEntry.UrlMain))
                    {
                        if (GetDataEntryDisplayMode(connection.DisplayMode) == ConnectionDisplayMode.Tabbed)
                        {
                            return OpenConnectionMode.Tabbed;
                        }
                        else
                        {
                            return OpenConnectionMode.OpenWebLogin;
                        }
                    }
                    return OpenConnectionMode.Default;

                // GetDataEntryDisplayMode maps Tabbed and every mode except Default to Tabbed, so
                // only the Default display mode leads to OpenWebLogin.
                case DefaultEntryAction.LaunchNone:
                    if (GetDataEntryDisplayMode(connection.DisplayMode) == ConnectionDisplayMode.Tabbed)
                    {
                        return OpenConnectionMode.Tabbed;
                    }
                    else
                    {
                        return OpenConnectionMode.OpenWebLogin;
                    }

                case DefaultEntryAction.LaunchUrl:
                    return OpenConnectionMode.Tabbed;

                case DefaultEntryAction.OpenWebLogin:
                    return OpenConnectionMode.OpenWebLogin;

                // Copying the URL is handled inside the application, so it maps to Internal.
                case DefaultEntryAction.CopyUrl:
                    return OpenConnectionMode.Internal;

                case DefaultEntryAction.ExecuteTypingMacro:
                    return OpenConnectionMode.ExecuteMacro;

                case DefaultEntryAction.ShowDataEntry:
                    return OpenConnectionMode.OpenDataEntry;

                default:
                    return OpenConnectionMode.Default;
            }
        }

        /// <summary>
        /// Checks every clipboard action of every descriptor against the connection, and keeps the
        /// enabled ones in descriptor order, then action order.
        /// </summary>
        public static ConnectionCustomAction[] GetEnabledClipboardCustomAction(Connection connection)
        {
            var customActions = new List<ConnectionCustomAction>();

            foreach (DataEntryConnectionTypeDescriptor descriptor in descriptors)
            {
                foreach (ConnectionCustomAction action in descriptor.ClipboardCustomActions)
                {
                    if (action.IsEnabled(connection))
                    {
                        customActions.Add(action);
                    }
                }
            }

            return customActions.ToArray();
        }

        public static string GetHost(Connection connection)
        {
            return ConnectionBusinessHelper.GetDataEntryHost(connection);
        }

        public static string GetHostDomain(Connection connection)
        {
            return ConnectionBusinessHelper.GetDataEntryHostDomain(connection);
        }

        public static string GetHostPassword(Connection connection)
        {
            return ConnectionBusinessHelper.GetDataEntryHostPassword(connection);
        }

        /// <summary>
        /// Returns 0 whatever the connection.
        /// </summary>
        public static int GetHostPort(Connection connection)
        {
            return 0;
        }

        public static string GetHostUserName(Connection connection)
        {
            return ConnectionBusinessHelper.GetDataEntryHostUserName(connection);
        }

        /// <summary>
        /// Gives the same value as GetHost.
        /// </summary>
        public static string GetHostWithPort(Connection connection)
        {
            return GetHost(connection);
        }

        /// <summary>
        /// Joins the fixed prefix, the enum name and the subtype with no separator; for type Web
        /// and an empty or null subtype the result is "DataEntryWeb".
        /// </summary>
        public static string GetTypeID(DataEntryConnectionType connectionType, string connectionSubType)
        {
            return "DataEntry" + connectionType.ToString() + connectionSubType;
        }

        public static bool HasType(Connection connection, DataEntryConnectionType dataEntryConnectionType)
        {
            if (connection == null)
            {
                return false;
            }

            if (connection.ConnectionType != ConnectionType.DataEntry)
            {
                return false;
            }

            return connection.DataEntry.HasType(dataEntryConnectionType);
        }

        /// <summary>
        /// An entry with no connection types counts as supported, because the loop never runs.
        /// </summary>
        public static bool IsSupported(DataEntryConnection connection)
        {
            // check whether any connection type is not supported
            foreach (var info in connection.ConnectionTypes)
            {
                // One type that has no registered descriptor, or whose descriptor SupportManager
                // rejects, makes the whole entry unsupported.
                if (!IsSupported(info.DataEntryConnectionType, info.SubConnectionType))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Needs both a registered descriptor and SupportManager's approval of it.
        /// </summary>
        public static bool IsSupported(DataEntryConnectionType type, string subType)
        {
            var descriptor = Find(type, subType);
            return descriptor != null && SupportManager.IsSupported(descriptor);
        }

        public static void SuppliedLoginCredentials(Connection connection, OpenSessionComment prompt)
        {
            if (connection == null)
            {
                return;
            }

            LogManager.LogConnectionViewed(connection, BusinessResources.LogMessage_SuppliedUsernamePasswordToWebLogin, prompt, ConnectionLogMessage.CopyCredentialPassword);
        }

        public static void TouchCopyConnectionString(Connection connection, OpenSessionComment prompt)
        {
            if (connection == null)
            {
                return;
            }

            LogManager.LogConnectionViewed(connection, BusinessResources.ConnectionLogMessage_ConnectionStringViewed, prompt, ConnectionLogMessage.CopyConnectionString);
        }

        /// <summary>
        /// The label is inserted into the log message, and the log category defaults to
        /// CopyCustomData unless the caller passes another.
        /// </summary>
        public static void TouchCopyCustomData(Connection connection, string customDataLabel, OpenSessionComment prompt = null, ConnectionLogMessage logMessage = ConnectionLogMessage.CopyCustomData)
        {
            if (connection == null)
            {
                return;
            }

            LogManager.LogConnectionViewed(connection, string.Format(BusinessResources.LogMessage_CopiedXToClipboard, customDataLabel), prompt, logMessage);
        }

        public static void TouchCopyDomain(Connection connection, OpenSessionComment prompt, string description)
        {
            if (connection == null)
            {
                return;
            }

            var message = BusinessResources.LogMessage_CopiedDomainToClipboard;

            // A description is appended in square brackets; for description "Work" the message
            // ends with " [Work]".
            if (!string.IsNullOrEmpty(description))
            {
                message += string.Format(" [{0}]", description);
            }

            LogManager.LogConnectionViewed(connection, message, prompt, ConnectionLogMessage.CopyCustomData);
        }

        public static void TouchCopyOneTimePassword(Connection connection, OpenSessionComment prompt, string description)
        {
            if (connection == null)
            {
                return;
            }

            var message = BusinessResources.LogMessage_CopiedOneTimePasswordToClipboard;

            if (!string.IsNullOrEmpty(description))
            {
                message += string.Format(" [{0}]", description);
            }

            LogManager.LogConnectionViewed(connection, message, prompt, ConnectionLogMessage.CopyCredentialOneTimePassword);
        }

        public static void TouchCopyPassword(Connection connection, OpenSessionComment prompt, string description)
        {
            if (connection == null)
            {
                return;
            }

            var message = BusinessResources.LogMessage_CopiedPasswordToClipboard;

            if (!string.IsNullOrEmpty(description))
            {
                message += string.Format(" [{0}]", description);
            }

            LogManager.LogConnectionViewed(connection, message, prompt, ConnectionLogMessage.CopyCredentialPassword);
        }

        public static void TouchCopySerial(Connection connection, OpenSessionComment prompt)
        {
            if (connection == null)
            {
                return;
            }

            LogManager.LogConnectionViewed(connection, BusinessResources.LogMessage_CopiedSerialToClipboard, prompt, ConnectionLogMessage.CopyCustomData);
        }

        public static void TouchCopyUserName(Connection connection, OpenSessionComment prompt, string description)
        {
            if (connection == null)
            {
                return;
            }

            var message = BusinessResources.LogMessage_CopiedUsernameToClipboard;

            if (!string.IsNullOrEmpty(description))
            {
                message += string.Format(" [{0}]", description);
            }

            LogManager.LogConnectionViewed(connection, message, prompt, ConnectionLogMessage.CopyCustomData);
        }

        /// <summary>
        /// Logs against the credential entry, not the connection, naming the connection and the
        /// localized destination it was used for.
        /// </summary>
        public static void TouchCredentialUsed(Connection credential, Connection connection, CredentialRepositoryDestination destination)
        {
            if (connection == null)
            {
                return;
            }

            // Nothing is logged when the credential is the connection itself, matched by ID.
            if (credential.ID == connection.ID)
            {
                return;
            }

            LogManager.LogConnectionInformation(new LogConnectionInformationInfo(
                credential,
                ConnectionManager.DataSourceID,
                credential.RepositoryID,
                string.Format(BusinessResources.LogMessage_UsedByConnectionXDestinationY, connection.Name, LocalizationManager.GetEnumText(destination))), true);
        }

        public static void TouchExecuteTypingMacro(Connection connection, OpenSessionComment prompt)
        {
            if (connection == null)
            {
                return;
            }

            LogManager.LogConnectionViewed(connection, BusinessResources.ConnectionLogMessage_TypingMacroExecuted, prompt, ConnectionLogMessage.TypingMacroExecuted);
        }

        public static void TouchLoginCredentials(Connection connection, OpenSessionComment prompt)
        {
            if (connection == null)
            {
                return;
            }

            LogManager.LogConnectionViewed(connection, BusinessResources.LogMessage_UsedUsernamePasswordForLogin, prompt, ConnectionLogMessage.CopyCustomData);
        }

        public static void TouchRDMGetDomain(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            LogManager.LogConnectionViewed(connection, BusinessResources.LogMessage_DomainWasReadInPowerShell, null, ConnectionLogMessage.CopyCustomData);
        }

        public static void TouchRDMGetPassword(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            LogManager.LogConnectionViewed(connection, BusinessResources.LogMessage_PasswordWasReadInPowerShell, null, ConnectionLogMessage.CopyCredentialPassword);
        }

        public static void TouchRDMGetUserName(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            LogManager.LogConnectionViewed(connection, BusinessResources.LogMessage_UsernameWasReadInPowerShell, null, ConnectionLogMessage.CopyCustomData);
        }

        /// <summary>
        /// Both optional parameters may be left out; an empty description adds nothing to the
        /// message.
        /// </summary>
        public static void TouchViewPassword(Connection connection, OpenSessionComment prompt = null, string description = "")
        {
            if (connection == null)
            {
                return;
            }

            var message = BusinessResources.ConnectionLogMessage_PasswordViewed;

            if (!string.IsNullOrEmpty(description))
            {
                message += string.Format(" [{0}]", description);
            }

            LogManager.LogConnectionViewed(connection, message, prompt, ConnectionLogMessage.CopyCredentialPassword);
        }

        public static void TouchViewSensitiveData(Connection connection, OpenSessionComment prompt = null)
        {
            if (connection == null)
            {
                return;
            }

            LogManager.LogConnectionViewed(connection, BusinessResources.ConnectionLogMessage_SensitiveDataViewed, prompt, ConnectionLogMessage.SensitiveDataViewed);
        }

        public static void TouchWebLoginCredentials(Connection connection, OpenSessionComment prompt)
        {
            if (connection == null)
            {
                return;
            }

            LogManager.LogConnectionViewed(connection, BusinessResources.LogMessage_UsedUsernamePasswordInWebLogin, prompt, ConnectionLogMessage.CopyCustomData);
        }

        /// <summary>
        /// Builds a template with the HTML name or ID of the login form's user name, password and
        /// optional submit fields, and appends it to the list before the constructor's sort runs.
        /// </summary>
        private static void AddTemplate(string name, string mapping, string url, DataEntryTemplateGroup groupType, DaldevelImage image,
                                        string htmlUserNameID, string htmlPasswordID, string htmlSubmitID = null)
        {
            DataEntryTemplate template = new DataEntryTemplate(name, mapping, url, groupType, image);
            template.HtmlUserNameOrID = htmlUserNameID;
            template.HtmlPasswordNameOrID = htmlPasswordID;
            template.HtmlSubmitNameOrID = htmlSubmitID;

            templates.Add(template);
        }

        /// <summary>
        /// Registration order matters: Find and the clipboard action list walk the descriptors in
        /// this order.
        /// </summary>
        private static void Load()
        {
            descriptors.Add(new DataEntryAlarmConnectionTypeDescriptor());
            descriptors.Add(new DataEntryCreditCardConnectionTypeDescriptor());
            descriptors.Add(new DataEntryCredentialConnectionTypeDescriptor());
            descriptors.Add(new DataEntryOtherConnectionTypeDescriptor());
            descriptors.Add(new DataEntryBankConnectionTypeDescriptor());
            descriptors.Add(new DataEntryEmailAccountConnectionTypeDescriptor());
            descriptors.Add(new DataEntryPassportConnectionTypeDescriptor());
            descriptors.Add(new DataEntrySafeDepositConnectionTypeDescriptor());
            descriptors.Add(new DataEntrySecureNoteConnectionTypeDescriptor());
            descriptors.Add(new DataEntryWebConnectionTypeDescriptor());
            descriptors.Add(new DataEntrySoftwareConnectionTypeDescriptor());
            descriptors.Add(new DataEntryDriverLicenseConnectionTypeDescriptor());
            descriptors.Add(new DataEntrySocialSecurityNumberConnectionTypeDescriptor());
            descriptors.Add(new DataEntryMembershipConnectionTypeDescriptor());
            descriptors.Add(new DataEntryWifiConnectionTypeDescriptor());
            descriptors.Add(new DataEntryCryptoColdStorageConnectionTypeDescriptor());
            descriptors.Add(new DataEntryDoorCodeConnectionTypeDescriptor());
        }
    }
}

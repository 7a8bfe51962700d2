/*
 * Every static member passes its arguments unchanged to the IActionService that ServiceRegistry
 * returns, and gives back that service's result. The default parameter values belong to these
 * static methods, so callers of ActionService may leave them out, but the service always receives
 * an explicit value.
 */
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Static entry to the registered user actions (IActionService): every member hands on to it.
    /// </summary>
    public static class ActionService
    {
        /// <summary>
        /// The service is fetched from the registry on every member access, not cached.
        /// </summary>
        private static IActionService Service => ServiceRegistry.Get<IActionService>();

        public static bool SupportEntrySecurityAnalyzer { get => Service.SupportEntrySecurityAnalyzer; }

        /// <summary>
        /// A null array, the default, is passed on as null, and its meaning is left to the service.
        /// </summary>
        public static Connection BrowseCredentials(Connection[] connections = null)
        {
            return Service.BrowseCredentials(connections);
        }

        public static bool CanCopyOTP(Connection currentConnection)
        {
            return Service.CanCopyOTP(currentConnection);
        }

        /// <summary>
        /// checkSupportCopyCredentials defaults to true when the caller leaves it out.
        /// </summary>
        public static bool CanViewPassword(Connection currentConnection, bool checkSupportCopyCredentials = true)
        {
            return Service.CanViewPassword(currentConnection, checkSupportCopyCredentials);
        }

        public static bool ChangeMasterKey()
        {
            return Service.ChangeMasterKey();
        }

        public static void CheckInAutomaticallyOnClose(Connection connection)
        {
            Service.CheckInAutomaticallyOnClose(connection);
        }

        /// <summary>
        /// With no argument, the Usage section is requested.
        /// </summary>
        public static void EditDataSourceSettings(DataSourceSettingsSections dataSourceSettingsOpenedSection = DataSourceSettingsSections.Usage)
        {
            Service.EditDataSourceSettings(dataSourceSettingsOpenedSection);
        }

        public static void ExecuteEntry(Connection connection, OpenConnectionMode openConnectionMode, OpenConnectionParameter parameter)
        {
            Service.ExecuteEntry(connection, openConnectionMode, parameter);
        }

        /// <summary>
        /// waitForExit defaults to false; the macro script entry is passed after the connection it
        /// acts on.
        /// </summary>
        public static void ExecuteMacroScript(Connection connection, Connection macroScript, ExecuteMacroScriptMode mode, bool waitForExit = false)
        {
            Service.ExecuteMacroScript(connection, macroScript, mode, waitForExit);
        }

        /// <summary>
        /// The typing macro comes first and the connection last, the reverse of the order in
        /// ExecuteMacroScript.
        /// </summary>
        public static void ExecuteTypingMacro(Connection typingMacro, ExecuteMacroScriptMode mode, Connection connection)
        {
            Service.ExecuteTypingMacro(typingMacro, mode, connection);
        }

        /// <summary>
        /// Both defaults, false and null, are forwarded as they are.
        /// </summary>
        public static void ManageLicenses(bool licensesOnly = false, string licenseID = null)
        {
            Service.ManageLicenses(licensesOnly, licenseID);
        }

        /// <summary>
        /// Unlike ExecuteEntry, this returns the service's ConnectionResult; openingAttributes
        /// defaults to null.
        /// </summary>
        public static ConnectionResult OpenConnection(Connection currentConnection, OpenConnectionMode openConnectionMode, Dictionary<string, string> openingAttributes = null)
        {
            return Service.OpenConnection(currentConnection, openConnectionMode, openingAttributes);
        }

        /// <summary>
        /// Both flags must be given, since neither has a default.
        /// </summary>
        public static void ParentConnections(Connection parent, Connection[] connections, bool useParentCredentials, bool useInheritedVPN)
        {
            Service.ParentConnections(parent, connections, useParentCredentials, useInheritedVPN);
        }

        public static void Reconnect(Connection connection)
        {
            Service.Reconnect(connection);
        }

        public static void RefreshConnections()
        {
            Service.RefreshConnections();
        }

        public static void RefreshDashboard()
        {
            Service.RefreshDashboard();
        }

        /// <summary>
        /// The string overloads resolve one value and return whatever the service gives back.
        /// </summary>
        public static string ResolvePassword(string value)
        {
            return Service.ResolvePassword(value);
        }

        public static string ResolvePasswordHistory(Connection connection, PasswordHistory passwordHistory)
        {
            return Service.ResolvePasswordHistory(connection, passwordHistory);
        }

        public static void ResolvePasswords(Connection connectionToResolve)
        {
            Service.ResolvePasswords(connectionToResolve);
        }

        /// <summary>
        /// This overload also passes an attachment along with the entry.
        /// </summary>
        public static void ResolvePasswords(Connection connectionToResolve, AttachmentItem attachment)
        {
            Service.ResolvePasswords(connectionToResolve, attachment);
        }

        public static string ResolveSensitive(string value)
        {
            return Service.ResolveSensitive(value);
        }

        public static string ResolveSensitiveHistory(Connection connection, PasswordHistory passwordHistory)
        {
            return Service.ResolveSensitiveHistory(connection, passwordHistory);
        }

        public static void ResolveSensitives(Connection connectionToResolve)
        {
            Service.ResolveSensitives(connectionToResolve);
        }

        /// <summary>
        /// The array overload hands the whole array over in one call instead of looping here.
        /// </summary>
        public static void ResolveSensitivesAndPasswords(Connection[] connections)
        {
            Service.ResolveSensitivesAndPasswords(connections);
        }

        public static void ResolveSensitivesAndPasswords(Connection connectionToResolve)
        {
            Service.ResolveSensitivesAndPasswords(connectionToResolve);
        }

        /// <summary>
        /// The engine is passed along with the entries, and the service's array is returned as is.
        /// </summary>
        public static Connection[] UnParentSubConnections(ConnectionEngine engine, Connection[] connections)
        {
            return Service.UnParentSubConnections(engine, connections);
        }
    }
}


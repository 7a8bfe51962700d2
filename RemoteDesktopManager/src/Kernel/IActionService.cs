/*
 * Declares the actions as one contract in which entries travel as Connection objects and most
 * options are optional parameters with defaults. OpenConnection hands back a ConnectionResult, the
 * same type EmbeddedViewService.GetEmbeddedView takes to find the opened view. The resolve members
 * come in string, password history, single-entry and array forms.
 */
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The user actions the business layer starts through the user interface: opening and
    /// executing entries, macros, resolving passwords and sensitive values, and the editors it
    /// opens. The program registers one implementation; ActionService hands every call on to it.
    /// </summary>
    public interface IActionService
    {
        bool SupportEntrySecurityAnalyzer { get; }

        Connection BrowseCredentials(Connection[] connections = null);
        bool CanCopyOTP(Connection currentConnection);
        /// <summary>
        /// checkSupportCopyCredentials defaults to true, so a caller must pass false to skip that
        /// check.
        /// </summary>
        bool CanViewPassword(Connection currentConnection, bool checkSupportCopyCredentials = true);
        bool ChangeMasterKey();
        void CheckInAutomaticallyOnClose(Connection connection);
        /// <summary>
        /// With no argument the section is Usage, the only DataSourceSettingsSections member.
        /// </summary>
        void EditDataSourceSettings(DataSourceSettingsSections dataSourceSettingsOpenedSection = DataSourceSettingsSections.Usage);
        void ExecuteEntry(Connection connection, OpenConnectionMode openConnectionMode, OpenConnectionParameter parameter);
        /// <summary>
        /// waitForExit defaults to false; mode is Manual or Execute from ExecuteMacroScriptMode.
        /// </summary>
        void ExecuteMacroScript(Connection connection, Connection macroScript, ExecuteMacroScriptMode mode, bool waitForExit = false);
        void ExecuteTypingMacro(Connection typingMacro, ExecuteMacroScriptMode mode, Connection connection);
        void ManageLicenses(bool licensesOnly = false, string licenseID = null);
        /// <summary>
        /// openingAttributes defaults to null; the returned result can be passed on to
        /// EmbeddedViewService.GetEmbeddedView.
        /// </summary>
        ConnectionResult OpenConnection(Connection currentConnection, OpenConnectionMode openConnectionMode, Dictionary<string, string> openingAttributes = null);
        void ParentConnections(Connection parent, Connection[] connections, bool useParentCredentials, bool useInheritedVPN);
        void Reconnect(Connection connection);
        void RefreshConnections();
        void RefreshDashboard();
        string ResolvePassword(string value);
        string ResolvePasswordHistory(Connection connection, PasswordHistory passwordHistory);
        void ResolvePasswords(Connection connectionToResolve);
        /// <summary>
        /// Overload of the form above that also takes an AttachmentItem.
        /// </summary>
        void ResolvePasswords(Connection connectionToResolve, AttachmentItem attachment);
        string ResolveSensitive(string value);
        string ResolveSensitiveHistory(Connection connection, PasswordHistory passwordHistory);
        void ResolveSensitives(Connection connectionToResolve);
        /// <summary>
        /// Array overload of the single-entry form on the next line.
        /// </summary>
        void ResolveSensitivesAndPasswords(Connection[] connections);
        void ResolveSensitivesAndPasswords(Connection connectionToResolve);
        Connection[] UnParentSubConnections(ConnectionEngine engine, Connection[] connections);
    }
}

/*
 * Exposes connection actions as static members: opening connections, parenting and unparenting,
 * credential browsing, OTP and password-view checks, data source and license settings, refreshes,
 * and resolving stored passwords and sensitive values. Each member forwards to ActionService, and
 * the class holds no state of its own, so any shared state or call order belongs to ActionService.
 * Only two members add logic. ResolveSensitiveOrPassword picks one of two resolvers by a flag, and
 * the IEnumerable overload of ResolveSensitivesAndPasswords turns the sequence into an array
 * before forwarding.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Enums;
using Daldevel.RemoteDesktopManager.Extensions;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Models;
using Daldevel.RemoteDesktopManager.Utils;


namespace Daldevel.RemoteDesktopManager.Managers
{
    internal static class ActionManager
    {
        /// <summary>
        /// Read from ActionService on each access and not cached, so it reflects whatever that
        /// service reports at the time.
        /// </summary>
        internal static bool SupportEntrySecurityAnalyzer => ActionService.SupportEntrySecurityAnalyzer;

        /// <summary>
        /// The default null is forwarded as is; ActionService decides how a null or empty array is
        /// treated.
        /// </summary>
        internal static Connection BrowseCredentials(Connection[] connections = null)
        {
            return ActionService.BrowseCredentials(connections);
        }

        internal static bool CanCopyOTP(Connection currentConnection)
        {
            return ActionService.CanCopyOTP(currentConnection);
        }
        internal static void EditDataSourceSettings(DataSourceSettingsSections dataSourceSettingsOpenedSection = DataSourceSettingsSections.Usage)
        {
            ActionService.EditDataSourceSettings(dataSourceSettingsOpenedSection);
        }
        internal static void ManageLicenses(bool licensesOnly = false, string licenseID = null)
        {
            ActionService.ManageLicenses(licensesOnly, licenseID);
        }

        internal static void ParentConnections(Connection parent, Connection[] connections, bool useParentCredentials, bool useInheritedVPN)
        {
            ActionService.ParentConnections(parent, connections, useParentCredentials, useInheritedVPN);
        }

        /// <summary>
        /// Passes named arguments, so the call binds by parameter name and not by position; the
        /// attribute dictionary defaults to null.
        /// </summary>
        internal static ConnectionResult OpenConnection(Connection currentConnection, OpenConnectionMode openConnectionMode, Dictionary<string, string> openingAttributes = null)
        {
            return ActionService.OpenConnection(currentConnection:currentConnection, openConnectionMode:openConnectionMode, openingAttributes:openingAttributes);
        }

        internal static void RefreshConnections()
        {
            ActionService.RefreshConnections();
        }

        internal static void RefreshDashboard()
        {
            ActionService.RefreshDashboard();
        }

        internal static string ResolvePassword(string value)
        {
            return ActionService.ResolvePassword(value);
        }
        internal static string ResolvePasswordHistory(Connection connection, PasswordHistory passwordHistory)
        {
            return ActionService.ResolvePasswordHistory(connection, passwordHistory);
        }
        internal static void ResolvePasswords(Connection connectionToResolve)
        {
            ActionService.ResolvePasswords(connectionToResolve);
        }

        internal static void ResolvePasswords(Connection connectionToResolve, AttachmentItem attachment)
        {
            ActionService.ResolvePasswords(connectionToResolve, attachment);
        }

        internal static string ResolveSensitive(string value)
        {
            return ActionService.ResolveSensitive(value);
        }

        internal static string ResolveSensitiveHistory(Connection connection, PasswordHistory passwordHistory)
        {
            return ActionService.ResolveSensitiveHistory(connection, passwordHistory);
        }

        /// <summary>
        /// The flag selects the resolver: false goes through ResolvePassword and true through
        /// ResolveSensitive, so ResolveSensitiveOrPassword(v, true) returns
        /// ActionService.ResolveSensitive(v).
        /// </summary>
        internal static string ResolveSensitiveOrPassword(string value, bool isSensitive)
        {
            if (!isSensitive)
            {
                return ResolvePassword(value);
            }
            
            return ResolveSensitive(value);
        }

        internal static void ResolveSensitives(Connection connectionToResolve)
        {
            ActionService.ResolveSensitives(connectionToResolve);
        }

        internal static void ResolveSensitivesAndPasswords(Connection[] connections)
        {
            ActionService.ResolveSensitivesAndPasswords(connections);
        }
        /// <summary>
        /// ToArray enumerates a lazy query once here, so the array form of ActionService is used; a
        /// null sequence throws ArgumentNullException from ToArray before ActionService is reached.
        /// </summary>
        internal static void ResolveSensitivesAndPasswords(IEnumerable<Connection> connections)
        {
            ActionService.ResolveSensitivesAndPasswords(connections.ToArray());
        }

        internal static void ResolveSensitivesAndPasswords(Connection connectionToResolve)
        {
            ActionService.ResolveSensitivesAndPasswords(connectionToResolve);
        }

        /// <summary>
        /// checkSupportCopyCredentials defaults to true and is passed through unchanged.
        /// </summary>
        internal static bool CanViewPassword(Connection currentConnection, bool checkSupportCopyCredentials = true)
        {
            return ActionService.CanViewPassword(currentConnection, checkSupportCopyCredentials);
        }

        /// <summary>
        /// Returns the array ActionService produces; the engine is passed along with the
        /// connections to detach from their parents.
        /// </summary>
        internal static Connection[] UnParentSubConnections(ConnectionEngine engine, Connection[] connections)
        {
            return ActionService.UnParentSubConnections(engine, connections);
        }
    }
}

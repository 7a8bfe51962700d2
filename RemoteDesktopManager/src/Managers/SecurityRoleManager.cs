using System;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Entry rights that come from the user's roles. An administrator holds every right; another
    /// user holds a right on an entry open to all or in one of the user's security groups.
    /// </summary>
    public static class SecurityRoleManager
    {
        public static bool CanExecute(Connection connection)
        {
            return connection != null && HasEntryAccess(connection);
        }

        /// <summary>The user holds the right on the entry: viewing needs access to the entry, changing it needs edit rights too.</summary>
        public static bool HasAccess(Connection connection, SecurityRoleRight right)
        {
            if (connection == null || !HasEntryAccess(connection))
                return false;

            switch (right)
            {
                case SecurityRoleRight.Edit:
                case SecurityRoleRight.Delete:
                case SecurityRoleRight.EditDocumentation:
                    return SecurityManager.EnableEdit(connection);
                case SecurityRoleRight.ViewPassword:
                    return !SecurityManager.RevealPasswordDisabled;
                default:
                    return true;
            }
        }

        /// <summary>The entries the user may see.</summary>
        public static Connection[] FilterSecurity(Connection[] connections)
        {
            if (connections == null)
                return new Connection[0];

            if (SecurityManager.IsAdministrator)
                return connections;

            return connections.Where(c => c != null && HasEntryAccess(c)).ToArray();
        }

        /// <summary>Role names as they are stored: trimmed, without blanks and repeats.</summary>
        public static string[] FormatRolesForStorage(string[] roles)
        {
            if (roles == null)
                return new string[0];

            return roles.Select(r => (r ?? string.Empty).Trim()).Where(r => r.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        }

        private static bool HasEntryAccess(Connection connection)
        {
            if (SecurityManager.IsAdministrator)
                return true;

            var userId = SecurityManager.UserInfoID;
            var groups = userId.HasValue ? SecurityManager.GetUserGroupInfos(userId.Value, true) : new Guid[0];
            return SecurityManager.HasAccess(connection.SecurityGroup, groups);
        }
    }
}

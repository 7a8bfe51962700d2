using System;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>The roles of the current user, read from the data source once and kept until reset.</summary>
    public static class RoleManager
    {
        /// <summary>The user's roles: the administrator role for an administrator.</summary>
        public static string[] Roles
        {
            get
            {
                lock (syncRoot)
                {
                    if (roles == null)
                    {
                        var list = new List<string>();
                        if (SecurityManager.IsAdministrator)
                            list.Add(AdministratorRole);
                        roles = list.ToArray();
                    }

                    return roles;
                }
            }
        }

        public static bool IsInRole(string role)
        {
            return Array.Exists(Roles, r => string.Equals(r, role, StringComparison.OrdinalIgnoreCase));
        }

        public static void ResetCache()
        {
            lock (syncRoot)
            {
                roles = null;
            }
        }

        public const string AdministratorRole = "Administrator";

        private static string[] roles;
        private static readonly object syncRoot = new object();
    }
}

using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Temporary access to an entry the user has no right on: a grant is asked of an approver
    /// through the data source's server and kept until it expires. No approval server can be
    /// reached here, so no grant is ever made: every request is denied, with the reason when the
    /// caller shows information.
    /// </summary>
    public static class TemporaryAccessManager
    {
        private static readonly Dictionary<Guid, DateTime> grants = new Dictionary<Guid, DateTime>();

        /// <summary>
        /// Drops the grants that have expired (all of them when forced).
        /// </summary>
        public static void RefreshCache(bool force)
        {
            lock (grants)
            {
                if (force)
                {
                    grants.Clear();
                    return;
                }

                foreach (Guid id in new List<Guid>(grants.Keys))
                {
                    if (grants[id] <= DateTime.Now)
                    {
                        grants.Remove(id);
                    }
                }
            }
        }

        public static TemporaryAccessResult ValidateTemporaryAccess(Connection connection, AccessRequestAction action, bool withInformation, bool withEmailApprover, bool emailDataSource)
        {
            if (connection == null)
            {
                return TemporaryAccessResult.Denied;
            }

            lock (grants)
            {
                if (grants.TryGetValue(connection.ID, out DateTime expiry) && expiry > DateTime.Now)
                {
                    return TemporaryAccessResult.Granted;
                }
            }

            if (withInformation)
            {
                UIService.ShowErrorMessage(string.Format("Temporary access to {0} needs an approval server, which is not available here.", connection.Name));
            }

            return TemporaryAccessResult.Denied;
        }
    }
}

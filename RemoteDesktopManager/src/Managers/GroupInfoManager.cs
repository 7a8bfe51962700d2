using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business.Entities;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The security groups of the selected data source and the groups the user is in, kept until
    /// the cache is reset. The data sources here keep no users and no security groups of their
    /// own: the lists are empty, and only entries without a security group are seen by a user who
    /// is not administrator.
    /// </summary>
    public static class GroupInfoManager
    {
        public static GroupInfoEntity[] GetAllGroupInfos()
        {
            lock (syncRoot)
            {
                return groupInfos ?? (groupInfos = new GroupInfoEntity[0]);
            }
        }

        /// <summary>The groups the user belongs to (includeInherited: with the groups they are part of).</summary>
        public static Guid[] GetUserGroupInfos(Guid userInfoID, bool includeInherited)
        {
            lock (syncRoot)
            {
                var key = (userInfoID, includeInherited);
                if (!userGroups.TryGetValue(key, out var groups))
                {
                    // No group of the data source lists its members here.
                    groups = new Guid[0];
                    userGroups[key] = groups;
                }

                return groups;
            }
        }

        /// <summary>The groups of the user the offline copy was made for (the user loaded last).</summary>
        public static Guid[] GetOfflineUserGroupInfos()
        {
            var userId = SecurityManager.UserInfoID;
            return userId.HasValue ? GetUserGroupInfos(userId.Value, true) : new Guid[0];
        }

        public static void ResetCache()
        {
            lock (syncRoot)
            {
                groupInfos = null;
                userGroups.Clear();
            }
        }

        private static GroupInfoEntity[] groupInfos;
        private static readonly Dictionary<(Guid, bool), Guid[]> userGroups = new Dictionary<(Guid, bool), Guid[]>();
        private static readonly object syncRoot = new object();
    }
}

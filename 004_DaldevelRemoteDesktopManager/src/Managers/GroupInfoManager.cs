using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business.Entities;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The security groups of the selected data source and the user's membership, kept until the
    /// cache is reset. The data sources here define no security groups.
    /// </summary>
    public static class GroupInfoManager
    {
        public static GroupInfoEntity[] GetAllGroupInfos()
        {
            lock (syncRoot)
            {
                // The data sources here keep no users and no security groups of their own.
                if (groupInfos == null)
                    groupInfos = new GroupInfoEntity[0];

                return groupInfos;
            }
        }

        /// <summary>The groups the user belongs to; includeInherited adds the groups above them.</summary>
        public static Guid[] GetUserGroupInfos(Guid userInfoID, bool includeInherited)
        {
            lock (syncRoot)
            {
                var key = (userInfoID, includeInherited);
                if (userGroups.TryGetValue(key, out var cached))
                    return cached;

                var result = new List<Guid>();
                foreach (var group in GetAllGroupInfos())
                {
                    Guid[] userIds = group.UserIds ?? new Guid[0];
                    if (Array.IndexOf(userIds, userInfoID) >= 0)
                        AddWithParents(group, result, includeInherited);
                }

                userGroups[key] = result.ToArray();
                return userGroups[key];
            }
        }

        /// <summary>The groups of the user known to the offline copy (the last user loaded).</summary>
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

        private static void AddWithParents(GroupInfoEntity group, List<Guid> result, bool includeInherited)
        {
            Guid id = group.ID;
            if (result.Contains(id))
                return;

            result.Add(id);
            if (!includeInherited)
                return;

            Guid parentId = group.ParentID;
            if (parentId == Guid.Empty)
                return;

            foreach (var parent in GetAllGroupInfos())
            {
                if (parent.ID == parentId)
                    AddWithParents(parent, result, true);
            }
        }

        private static GroupInfoEntity[] groupInfos;
        private static readonly Dictionary<(Guid, bool), Guid[]> userGroups = new Dictionary<(Guid, bool), Guid[]>();
        private static readonly object syncRoot = new object();
    }
}

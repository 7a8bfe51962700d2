using System;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>The security groups entries can be put in.</summary>
    public static class SecurityGroupManager
    {
        public static GroupInfoEntity[] GetAllSecurityGroups()
        {
            return GroupInfoManager.GetAllGroupInfos();
        }

        /// <summary>Entries that name a security group this data source does not know are put in none.</summary>
        public static void ValidateSecurityGroup(Connection[] connections)
        {
            if (connections == null)
                return;

            var known = GetAllSecurityGroups().Select(g => (Guid)g.ID).ToArray();
            foreach (var connection in connections)
            {
                if (connection != null && connection.SecurityGroup != Guid.Empty && !known.Contains((Guid)connection.SecurityGroup))
                    connection.SecurityGroup = Guid.Empty;
            }
        }
    }
}

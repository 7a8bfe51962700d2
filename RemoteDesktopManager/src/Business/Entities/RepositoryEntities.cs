using System;

namespace Daldevel.RemoteDesktopManager.Business.Entities
{
    /// <summary>A vault (repository) of a data source.</summary>
    [Serializable]
    public class RepositoryEntity
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool IsAllowedOffline { get; set; }
    }

    /// <summary>A security group of a data source.</summary>
    [Serializable]
    public class GroupInfoEntity
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }

    /// <summary>A right on an entry given to roles.</summary>
    [Serializable]
    public class ConnectionPermission
    {
        public string Right { get; set; }

        public SecurityRoleOverride Override { get; set; }

        public string[] Roles { get; set; } = new string[0];
    }
}

using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business.Entities;

namespace Daldevel.Hub.Clients
{
    public class Vault
    {
        public Guid Id { get; set; }

        public VaultType Type { get; set; }

        public VaultState State { get; set; }

        public VaultPermissions VaultPermissions { get; set; } = new VaultPermissions();
    }

    /// <summary>
    /// A vault's permissions, keyed by user id and by group id (Guid strings).
    /// </summary>
    public class VaultPermissions
    {
        public IDictionary<string, VaultPermission> Users { get; set; } = new Dictionary<string, VaultPermission>();

        public IDictionary<string, VaultPermission> Groups { get; set; } = new Dictionary<string, VaultPermission>();
    }

    /// <summary>
    /// What a user or group may do in a vault; also an entry's permissions aggregated for the
    /// current user.
    /// </summary>
    public class VaultPermission
    {
        public bool ViewPassword { get; set; }

        public bool ExecuteEntries { get; set; }

        /// <summary>
        /// Adds the rights of another permission to this one: a right granted by either is granted.
        /// </summary>
        public void Merge(VaultPermission permission)
        {
            if (permission == null)
            {
                return;
            }

            ViewPassword |= permission.ViewPassword;
            ExecuteEntries |= permission.ExecuteEntries;
        }
    }

    public class Group
    {
        public Guid Id { get; set; }

        public ICollection<Guid> UserIds { get; set; } = new List<Guid>();
    }
}

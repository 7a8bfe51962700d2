using System;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business.Entities
{
    // Records of the Hub as its client reads and writes them: plain data.

    /// <summary>An entry of a Hub vault: its metadata in clear, its content (Data) encrypted.</summary>
    public class Entry
    {
        public Guid Id { get; set; }

        public string Data { get; set; }

        public EntryMetadata Metadata { get; set; }

        public EntryPermissions AggregatedUserPermissions { get; set; }

        public EntryTemporaryPermissions AggregatedUserTemporaryPermissions { get; set; }
    }

    public class EntryMetadata
    {
        public string Name { get; set; }

        public EntryType Type { get; set; }

        public int VaultVersion { get; set; }

        /// <summary>The entry's ConnectionType, as a number.</summary>
        public int ConnectionType { get; set; }

        public Guid? ParentId { get; set; }

        /// <summary>Base64 key the entry's sensitive data is encrypted with.</summary>
        public string SensitiveKey { get; set; }

        /// <summary>Base64 key the entry's passwords are encrypted with.</summary>
        public string PasswordKey { get; set; }
    }

    /// <summary>What the user may do with an entry, all permissions taken together.</summary>
    public class EntryPermissions
    {
        public bool ViewPassword { get; set; }

        public bool ExecuteEntries { get; set; }
    }

    /// <summary>Rights granted for a time only; null where none is granted.</summary>
    public class EntryTemporaryPermissions
    {
        public bool? ViewPassword { get; set; }

        public bool? ExecuteEntries { get; set; }
    }

    /// <summary>The keys of an entry's passwords and sensitive data.</summary>
    public class EntryPassword
    {
        public string PasswordKey { get; set; }

        public string SensitiveKey { get; set; }
    }

    /// <summary>A group of users of the Hub.</summary>
    public class Group
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public List<Guid> UserIds { get; set; } = new List<Guid>();
    }

    public class Vault
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public VaultType Type { get; set; }

        public VaultState State { get; set; }

        public VaultPermissions VaultPermissions { get; set; } = new VaultPermissions();
    }

    /// <summary>The permissions on a vault, by user id and by group id.</summary>
    public class VaultPermissions
    {
        public Dictionary<string, VaultPermission> Users { get; set; } = new Dictionary<string, VaultPermission>();

        public Dictionary<string, VaultPermission> Groups { get; set; } = new Dictionary<string, VaultPermission>();
    }

    public class VaultPermission
    {
        public bool ViewPassword { get; set; }

        public bool ExecuteEntries { get; set; }

        public bool Add { get; set; }

        public bool Edit { get; set; }

        public bool Delete { get; set; }

        public bool IsAdministrator { get; set; }

        /// <summary>Adds the rights of other to these: a right given by either is given.</summary>
        public void Merge(VaultPermission other)
        {
            if (other == null)
            {
                return;
            }

            ViewPassword |= other.ViewPassword;
            ExecuteEntries |= other.ExecuteEntries;
            Add |= other.Add;
            Edit |= other.Edit;
            Delete |= other.Delete;
            IsAdministrator |= other.IsAdministrator;
        }
    }

    /// <summary>Versions of the format of vault entries.</summary>
    public static class VaultVersion
    {
        public const int V1 = 1;

        public const int V2 = 2;
    }

    /// <summary>The user signed in to the Hub.</summary>
    public class AuthenticatedUser
    {
        public Guid Id { get; set; }

        public string Email { get; set; }

        /// <summary>The user's personal vault.</summary>
        public Guid VaultId { get; set; }
    }

    /// <summary>A service of the user's cloud account (a Hub, with its address).</summary>
    public class UserService
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Url { get; set; }

        public string Type { get; set; }
    }

    /// <summary>A list answer of the cloud API.</summary>
    public class InfoMultipleDataEntity<T>
    {
        public T[] Data { get; set; }
    }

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

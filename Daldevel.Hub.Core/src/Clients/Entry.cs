using System;
using Daldevel.RemoteDesktopManager.Business.Entities;

namespace Daldevel.Hub.Clients
{
    /// <summary>
    /// A vault entry: its metadata in clear, its content (the connection's JSON) encrypted with the
    /// hub key in Data.
    /// </summary>
    public class Entry
    {
        public Guid Id { get; set; }

        public string Data { get; set; }

        public EntryMetadata Metadata { get; set; }

        /// <summary>
        /// The current user's permissions on the entry, as the Hub aggregates them.
        /// </summary>
        public VaultPermission AggregatedUserPermissions { get; set; }

        /// <summary>
        /// Rights granted to the current user for a time; a null value means no such grant.
        /// </summary>
        public TemporaryPermission AggregatedUserTemporaryPermissions { get; set; }
    }

    public class EntryMetadata
    {
        public string Name { get; set; }

        public EntryType Type { get; set; }

        public VaultVersion VaultVersion { get; set; }

        public int ConnectionType { get; set; }

        public Guid? ParentId { get; set; }

        /// <summary>
        /// Base64 of the key the entry's sensitive values are encrypted with.
        /// </summary>
        public string SensitiveKey { get; set; }

        /// <summary>
        /// Base64 of the key the entry's passwords are encrypted with.
        /// </summary>
        public string PasswordKey { get; set; }
    }

    public class TemporaryPermission
    {
        public bool? ViewPassword { get; set; }

        public bool? ExecuteEntries { get; set; }
    }

    /// <summary>
    /// An entry's keys as the Hub hands them out (Base64). The sensitive-key request fills only
    /// SensitiveKey.
    /// </summary>
    public class EntryPassword
    {
        public string PasswordKey { get; set; }

        public string SensitiveKey { get; set; }
    }

    public enum VaultVersion
    {
        V2 = 2
    }
}

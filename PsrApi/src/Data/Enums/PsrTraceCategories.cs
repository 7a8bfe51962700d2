/*
 * Bit-flag trace categories: each member after Unknown is a distinct power of two, so values
 * combine with bitwise OR, e.g. Ou | Seal is 2 + 2097152 = 2097154.
 */
using System;

#pragma warning disable CA1008 // Enums sollten einen Null-Wert besitzen

namespace PsrApi.Data.Enums
{
    [Serializable]
    [Flags]
    public enum PsrTraceCategories
    {
        /// <summary>
        /// Unknown is 0, so HasFlag(Unknown) is true for any value.
        /// </summary>
        Unknown = 0,
        TracingNotForwardedAndNotStoredInDb = 1 << 0,
        Ou = 1 << 1,
        Right = 1 << 2,
        Container = 1 << 3,
        Data = 1 << 4,
        ListFilter = 1 << 5,
        Mfa = 1 << 6,
        Ef = 1 << 7,
        Wcf = 1 << 8,
        Options = 1 << 9,
        Tags = 1 << 10,
        ServerConfig = 1 << 11,
        Licensing = 1 << 12,
        Client = 1 << 13,
        Backup = 1 << 14,
        Reporting = 1 << 15,
        SystemTasks = 1 << 16,
        ServerTasks = 1 << 17,
        PowerShell = 1 << 18,
        ClientOfflineMode = 1 << 19,
        WpfAndUi = 1 << 20,
        Seal = 1 << 21,
        Role = 1 << 22,
        Sso = 1 << 23,
        Migration = 1 << 24,
        ActiveDirectory = 1 << 25,
        DiscoveryService = 1 << 26,
        Caching = 1 << 27,
        /// <summary>
        /// The highest used bit is 28; the next free one is 1 &lt;&lt; 29.
        /// </summary>
        Database = 1 << 28,
    }
}

namespace Daldevel.RemoteDesktopManager.Business.Managers
{
    /// <summary>
    /// CyberArk vault knowledge the options need: the safes every vault holds for its own use,
    /// which the safe lists leave out by default.
    /// </summary>
    public static class CyberArkManager
    {
        public static string[] SystemSafes { get; } =
        {
            "AccountsFeedADAccounts",
            "AccountsFeedDiscoveryLogs",
            "Notification Engine",
            "PasswordManager",
            "PasswordManager_Pending",
            "PasswordManagerShared",
            "PasswordManagerTemp",
            "PSM",
            "PSMLiveSessions",
            "PSMNotifications",
            "PSMRecordings",
            "PSMSessions",
            "PSMUnmanagedSessionAccounts",
            "PVWAConfig",
            "PVWAPrivateUserPrefs",
            "PVWAPublicData",
            "PVWAReports",
            "PVWATicketingSystem",
            "PVWAUserPrefs",
            "SharedAuth_Internal",
            "System",
            "TelemetryConfig",
            "VaultInternal"
        };
    }
}

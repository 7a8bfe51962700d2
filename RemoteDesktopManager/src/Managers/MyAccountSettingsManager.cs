namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// "My account settings" live with the user's online account. The account service is not
    /// reachable from this build, so the settings the data source holds stay where they are.
    /// </summary>
    public static class MyAccountSettingsManager
    {
        /// <summary>
        /// Moves the data source's per-user settings to the online account: there is no account
        /// service here, so nothing moves and the data source settings stay in use.
        /// </summary>
        public static void DoDataSourceSettingsMyAccountSettingsMigration()
        {
            LogManager.LogInfo("My account settings: the account service is not available here; the data source settings stay in use.");
        }
    }
}

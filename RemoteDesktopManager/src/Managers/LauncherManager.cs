namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class LauncherManager
    {
        /// <summary>
        /// True when the program runs as the launcher (the helper that opens sessions for the web
        /// portal), started with "/launcher".
        /// </summary>
        public static bool IsLauncher => System.Array.Exists(System.Environment.GetCommandLineArgs(), a => string.Equals(a, "/launcher", System.StringComparison.OrdinalIgnoreCase));
    }
}

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The version range stored when version management is configured from this client: the running
    /// version's major.minor release, any build of it.
    /// </summary>
    public static class VersionManagementDefaults
    {
        public static string MinVersion
        {
            get
            {
                var version = typeof(VersionManagementDefaults).Assembly.GetName().Version;
                return $"{version.Major}.{version.Minor}.0.0";
            }
        }

        public static string MaxVersion
        {
            get
            {
                var version = typeof(VersionManagementDefaults).Assembly.GetName().Version;
                return $"{version.Major}.{version.Minor}.{ushort.MaxValue}.{ushort.MaxValue}";
            }
        }
    }
}

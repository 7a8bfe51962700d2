using System;

namespace Daldevel.Utils
{
    public static class SystemUtils
    {
        public static bool RunningInX86 => !Environment.Is64BitProcess;

        /// <summary>
        /// True in a remote session (SSH or xrdp), the Linux counterpart of a terminal-services session.
        /// </summary>
        public static bool IsRunningInTerminalServices =>
            Environment.GetEnvironmentVariable("SSH_CONNECTION") != null || Environment.GetEnvironmentVariable("XRDP_SESSION") != null;
    }

    public static class VersionUtils
    {
        public static bool IsValid(string version)
        {
            return Version.TryParse(version, out _);
        }
    }
}

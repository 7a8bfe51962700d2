/*
 * Distribution values come from an os-release file that is read once, on first use, and kept in a
 * static dictionary; the OS version comes straight from Environment.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Client
{
    /// <summary>
    /// What the program reports of the system it runs on: the distribution (from os-release) and
    /// the kernel version.
    /// </summary>
    public static class SystemHelper
    {
        private static Dictionary<string, string> osRelease;

        public static string DistributionID => GetOSReleaseValue("ID");

        public static string DistributionRelease => GetOSReleaseValue("VERSION_ID");

        public static Version OSVersion => Environment.OSVersion.Version;

        private static string GetOSReleaseValue(string key)
        {
            // The result is cached even when empty, so a missing file is not looked for again.
            if (osRelease == null)
            {
                osRelease = ReadOSRelease();
            }

            return osRelease.TryGetValue(key, out string value) ? value : string.Empty;
        }

        private static Dictionary<string, string> ReadOSRelease()
        {
            var values = new Dictionary<string, string>(StringComparer.Ordinal);
            // The loop stops after the first file that exists, so /usr/lib/os-release is read only
            // when /etc/os-release is missing.
            foreach (var file in new[] { "/etc/os-release", "/usr/lib/os-release" })
            {
                if (!File.Exists(file))
                {
                    continue;
                }

                foreach (var line in File.ReadAllLines(file))
                {
                    int index = line.IndexOf('=');
                    // Lines without '=', lines starting with '=' and lines commented with '#' are
                    // skipped.
                    if (index <= 0 || line.StartsWith("#"))
                    {
                        continue;
                    }

                    // E.g. VERSION_ID="22.04" stores key VERSION_ID with value 22.04; when a key
                    // repeats, its last value is kept.
                    values[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim().Trim('"');
                }

                break;
            }

            return values;
        }
    }
}

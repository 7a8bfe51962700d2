/*
 * Reports whether the operating system is 64-bit, as the runtime gives it.
 */
using System;

namespace Daldevel.Rpc.Utils
{
    internal static class OSInformation
    {
        public static bool Is64BitOperatingSystem
        {
            get { return Environment.Is64BitOperatingSystem; }
        }
    }
}

using System;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class PowerShellManager
    {
        /// <summary>
        /// True when this code runs inside a PowerShell host (the module) rather than as the program.
        /// </summary>
        public static bool IsPowerShell => AppDomain.CurrentDomain.GetAssemblies() is var assemblies
                                           && Array.Exists(assemblies, a => a.GetName().Name == "System.Management.Automation");
    }
}

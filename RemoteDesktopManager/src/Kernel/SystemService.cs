using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Static entry to the registered SystemService (ISystemService): every member hands on to it.
    /// </summary>
    public static class SystemService
    {
        private static ISystemService Service => ServiceRegistry.Get<ISystemService>();

        public static string AssemblyVersion { get => Service.AssemblyVersion; }

        public static string OSInfo { get => Service.OSInfo; }
    }
}

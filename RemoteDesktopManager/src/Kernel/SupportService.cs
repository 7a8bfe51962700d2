using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Static entry to the registered SupportService (ISupportService): every member hands on to it.
    /// </summary>
    public static class SupportService
    {
        private static ISupportService Service => ServiceRegistry.Get<ISupportService>();

        public static bool IsSupported(IConnectionTypeDescriptor descriptor)
        {
            return Service.IsSupported(descriptor);
        }
    }
}

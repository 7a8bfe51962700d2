using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The application the program runs as: its descriptor and name.
    /// </summary>
    public interface IApplicationService
    {
        string ApplicationName { get; }
        ApplicationDescriptor Descriptor { get; }
    }

    /// <summary>
    /// Static entry to the registered IApplicationService: every member hands on to it.
    /// </summary>
    public static class ApplicationService
    {
        private static IApplicationService Service => ServiceRegistry.Get<IApplicationService>();

        public static string ApplicationName => Service.ApplicationName;

        public static ApplicationDescriptor Descriptor => Service.Descriptor;
    }
}

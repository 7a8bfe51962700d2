namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The screens a session can be shown on.
    /// </summary>
    public interface IScreenHelperService
    {
        Core.IScreen GetDestinationScreen(DisplayMonitor displayMonitor);
    }

    /// <summary>
    /// Static entry to the registered IScreenHelperService.
    /// </summary>
    public static class ScreenHelperService
    {
        private static IScreenHelperService Service => ServiceRegistry.Get<IScreenHelperService>();

        public static Core.IScreen GetDestinationScreen(DisplayMonitor displayMonitor)
        {
            return Service.GetDestinationScreen(displayMonitor);
        }
    }
}

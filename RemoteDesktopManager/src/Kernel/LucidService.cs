namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The window the cloud sign-in runs its web authentication in.
    /// </summary>
    public interface ILucidService
    {
        object GetLucidAuthenticationWindow();
    }

    /// <summary>
    /// Static entry to the registered ILucidService.
    /// </summary>
    public static class LucidService
    {
        private static ILucidService Service => ServiceRegistry.Get<ILucidService>();

        public static object GetLucidAuthenticationWindow()
        {
            return Service.GetLucidAuthenticationWindow();
        }
    }
}

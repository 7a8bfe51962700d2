namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Checks an account of the operating system (the application lock by system account).
    /// </summary>
    public interface IAuthenticationService
    {
        bool AuthenticateUser(string userName, string password);
    }

    /// <summary>
    /// Static entry to the registered IAuthenticationService.
    /// </summary>
    public static class AuthenticationService
    {
        private static IAuthenticationService Service => ServiceRegistry.Get<IAuthenticationService>();

        public static bool AuthenticateUser(string userName, string password)
        {
            return Service.AuthenticateUser(userName, password);
        }
    }
}

using System.Net;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered CookiesService.
    /// </summary>
    public interface ICookiesService : IService
    {
        CookieContainer GetCookieContainer(string url);
    }
}


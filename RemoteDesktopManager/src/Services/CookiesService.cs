/*
 * Hands out a CookieContainer for a URL by asking CookiesManager, adding no logic of its own.
 */
using System.Net;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class CookiesService : ICookiesService
    {
        public string ServiceName => nameof(CookiesService);

        public CookieContainer GetCookieContainer(string url)
        {
            return CookiesManager.GetCookieContainer(url);
        }
    }
}

/*
 * Picks the web proxy that the options' default proxy setting names and hands it to web requests.
 * ApplyProxy asks GetWebProxy, which switches on the setting type. The system proxy is returned
 * with the default credentials, and the custom proxy is built from the stored host and port. Any
 * other type gives null, and the request then keeps its own proxy.
 */
using System.Net;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The web proxy the options choose: none, the system's, or a custom one.
    /// </summary>
    public static class ProxyManager
    {
        /// <summary>Gives the request the chosen proxy; without one the request keeps its default.</summary>
        public static void ApplyProxy(WebRequest request)
        {
            var proxy = GetWebProxy();
            if (proxy != null)
                request.Proxy = proxy;
        }

        public static IWebProxy GetWebProxy()
        {
            switch (OptionManager.Options.DefaultProxy.ProxySettingType)
            {
                case ProxySettingType.UseSystemProxy:
                    return GetDefaultWebProxy();
                case ProxySettingType.UseCustomProxy:
                    return GetCustomWebProxy();
                default:
                    return null;
            }
        }

        public static IWebProxy GetDefaultWebProxy()
        {
            var proxy = WebRequest.GetSystemWebProxy();
            proxy.Credentials = CredentialCache.DefaultCredentials;
            return proxy;
        }

        public static IWebProxy GetCustomWebProxy()
        {
            var settings = OptionManager.Options.DefaultProxy;
            var proxy = new WebProxy(settings.Host, settings.Port);

            // Credentials are attached only when a user name is stored; a password alone is
            // ignored.
            if (!string.IsNullOrEmpty(settings.UserName))
                proxy.Credentials = new NetworkCredential(settings.UserName, settings.Password);

            return proxy;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Net;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// The cookies of the program's web requests, one container per host, kept for the run so
    /// that requests to a host share its session cookies.
    /// </summary>
    public static class CookiesManager
    {
        private static readonly object SyncRoot = new object();
        private static readonly Dictionary<string, CookieContainer> Containers = new Dictionary<string, CookieContainer>(StringComparer.OrdinalIgnoreCase);

        public static CookieContainer GetCookieContainer(string url)
        {
            string host = Uri.TryCreate(url ?? string.Empty, UriKind.Absolute, out Uri uri) ? uri.Host : url ?? string.Empty;
            lock (SyncRoot)
            {
                if (!Containers.TryGetValue(host, out CookieContainer container))
                {
                    container = new CookieContainer();
                    Containers[host] = container;
                }

                return container;
            }
        }

        public static void Clear()
        {
            lock (SyncRoot)
            {
                Containers.Clear();
            }
        }
    }
}

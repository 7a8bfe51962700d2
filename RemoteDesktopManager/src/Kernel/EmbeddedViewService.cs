using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The opened sessions the user interface holds, and the views it opens on its own.
    /// </summary>
    public interface IEmbeddedViewService
    {
        int ConnectionCount { get; }

        IEmbeddedView GetEmbeddedView(Connection connection);
        IEmbeddedView GetEmbeddedView(ConnectionResult connectionResult);
        void OpenUpdateAvailable(Version version, string webUrl, bool includeBeta, bool autoOpen);
    }

    /// <summary>
    /// Static entry to the registered IEmbeddedViewService: every member hands on to it.
    /// </summary>
    public static class EmbeddedViewService
    {
        private static IEmbeddedViewService Service => ServiceRegistry.Get<IEmbeddedViewService>();

        public static int ConnectionCount => Service.ConnectionCount;

        public static IEmbeddedView GetEmbeddedView(Connection connection)
        {
            return Service.GetEmbeddedView(connection);
        }

        public static IEmbeddedView GetEmbeddedView(ConnectionResult connectionResult)
        {
            return Service.GetEmbeddedView(connectionResult);
        }

        public static void OpenUpdateAvailable(Version version, string webUrl, bool includeBeta, bool autoOpen)
        {
            Service.OpenUpdateAvailable(version, webUrl, includeBeta, autoOpen);
        }
    }
}

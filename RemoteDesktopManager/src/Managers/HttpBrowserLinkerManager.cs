/*
 * Keeps one shared HTTP browser linker for the process and starts or stops it, skipping the start
 * when the options disable it. Exceptions from either call are caught and logged at debug level
 * rather than passed to callers.
 */
using System;

using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class HttpBrowserLinkerManager
    {
        private static readonly HttpBrowserLinker linker = new HttpBrowserLinker();

        public static HttpBrowserLinker Linker => linker;

        public static void Start()
        {
            try
            {
                // The option is read on each call, so changing it only affects later starts.
                if (OptionManager.Options.DisableHttpLinker)
                    return;
                Linker.Start();
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex, false, true);
            }
        }

        public static void Stop()
        {
            try
            {
                // Stop runs even when the option blocked the start.
                Linker.Stop();
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex, false, true);
            }
        }
    }
}

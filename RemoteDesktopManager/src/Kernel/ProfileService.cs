using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Receives profile messages (timings of loads and saves).
    /// </summary>
    public interface IProfilerService
    {
        void LogDebug(string message, ProfilerLevel level = ProfilerLevel.Debug);
    }

    /// <summary>
    /// Static entry to the registered IProfilerService.
    /// </summary>
    public static class ProfileService
    {
        /// <summary>
        /// The marker written to the delta debug log where a new measure starts.
        /// </summary>
        public const string CLEAR = "CLEAR";

        private static IProfilerService Service => ServiceRegistry.Get<IProfilerService>();

        public static void LogDebug(string message, ProfilerLevel level = ProfilerLevel.Debug)
        {
            Service.LogDebug(message, level);
        }
    }
}

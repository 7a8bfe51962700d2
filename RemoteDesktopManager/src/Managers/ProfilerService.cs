using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The profiler the program registers: messages go to ProfileManager.
    /// </summary>
    public class ProfilerService : IProfilerService
    {
        public void LogDebug(string message, ProfilerLevel level = ProfilerLevel.Debug)
        {
            ProfileManager.Log(message, level);
        }
    }
}

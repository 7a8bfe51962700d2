/*
 * Wraps the static ConsoleManager as a service: Reset and Run go straight to it, and Run returns
 * the manager's nullable int unchanged, null included.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class ConsoleService : IConsoleService
    {
        public string ServiceName => nameof(ConsoleService);

        public void Reset()
        {
            ConsoleManager.Reset();
        }

        public int? Run(string[] args)
        {
            return ConsoleManager.Run(args);
        }
    }
}

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered ConsoleService.
    /// </summary>
    public interface IConsoleService : IService
    {
        void Reset();
        int? Run(string[] args);
    }
}


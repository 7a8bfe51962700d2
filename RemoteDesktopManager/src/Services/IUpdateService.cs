using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered UpdateService.
    /// </summary>
    public interface IUpdateService : IService
    {
        void CheckForUpdate();
        void CheckForUpdateAsync(bool isAutoUpdate, bool silent);
    }
}


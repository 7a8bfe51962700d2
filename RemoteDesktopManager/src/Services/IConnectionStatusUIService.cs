using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered ConnectionStatusUIService.
    /// </summary>
    public interface IConnectionStatusUIService : IService
    {
        bool ProcessStatus(Connection connection, bool automaticCheckOutPossible = true);
    }
}


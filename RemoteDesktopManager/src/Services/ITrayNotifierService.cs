using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered TrayNotifierService.
    /// </summary>
    public interface ITrayNotifierService : IService
    {
        void NotifyTrial();
        void ShowStatusToolTip(string title, string message, Image image);
    }
}


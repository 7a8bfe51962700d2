/*
 * Forwards tray notifications, either a trial notice or a status tooltip with a title, message and
 * image, to the static TrayNotifierManager without keeping any state.
 */
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class TrayNotifierService : ITrayNotifierService
    {
        public string ServiceName => nameof(TrayNotifierService);

        public void NotifyTrial()
        {
            TrayNotifierManager.NotifyTrial();
        }

        public void ShowStatusToolTip(string title, string message, Image image)
        {
            TrayNotifierManager.ShowStatusToolTip(title, message, image);
        }
    }
}

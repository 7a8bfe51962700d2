/*
 * Starts update checks through the static UpdateManager, either as a plain call or as the async
 * variant with flags for automatic and silent checking.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class UpdateService : IUpdateService
    {
        public string ServiceName => nameof(UpdateService);

        public void CheckForUpdate()
        {
            UpdateManager.CheckForUpdate();
        }

        public void CheckForUpdateAsync(bool isAutoUpdate, bool silent)
        {
            UpdateManager.CheckForUpdateAsync(isAutoUpdate, silent);
        }
    }
}

/*
 * Sends the request to show the pack data source view straight to UIService; the static
 * constructor does nothing.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class PackDataSourceManager
    {
        static PackDataSourceManager()
        {
        }

        public static void ShowPackDataSource()
        {
            UIService.ShowPackDataSource();
        }
    }
}

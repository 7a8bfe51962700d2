using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>Tells the user about an entry's status when it is opened, and says whether the open may go on.</summary>
    public static class ConnectionStatusUIManager
    {
        /// <summary>
        /// An expired or disabled entry is refused with a message; an entry checked out by
        /// another user asks whether to go on; another status is shown and the user decides. True
        /// when the open may go on.
        /// </summary>
        public static bool ProcessStatus(Connection connection, bool automaticCheckOutPossible = true)
        {
            if (connection == null)
                return false;

            switch (ConnectionStatusManager.GetConnectionStatusBehavior(connection))
            {
                case ConnectionStatusBehavior.Expired:
                    UIService.ShowErrorMessage(MsgResources.ThisEntryIsExpired);
                    return false;
                case ConnectionStatusBehavior.Disabled:
                    UIService.ShowErrorMessage(ConnectionStatusManager.GetConnectionStatusText((string)connection.Status));
                    return false;
                case ConnectionStatusBehavior.Warning:
                    if (!UIService.ShowConfirmationMessage(ConnectionStatusManager.GetConnectionStatusText((string)connection.Status)))
                        return false;
                    break;
            }

            if (ConnectionStateManager.IsCheckedOutByOtherUser(connection))
            {
                if (!UIService.ShowConfirmationMessage(UIResources.lblCheckedOut + ": " + connection.Name))
                    return false;
            }

            return true;
        }
    }
}

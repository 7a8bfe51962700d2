/*
 * Two close actions; SaveAndClose is 0 and thus the default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum CloseAllConnectionAction
    {
        SaveAndClose,
        CloseClean
    }
}

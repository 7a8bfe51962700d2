/*
 * Two states; CheckedOut is 0 and the default, Locked is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ConnectionStateType
    {
        CheckedOut,
        Locked
    }
}

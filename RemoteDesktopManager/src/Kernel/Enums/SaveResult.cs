/*
 * One member, Success, so even a default SaveResult reads as Success.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum SaveResult
    {
        Success
    }
}

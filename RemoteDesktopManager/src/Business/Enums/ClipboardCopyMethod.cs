/*
 * Three copy methods; Legacy is 0, so it is the default, not Default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ClipboardCopyMethod
    {
        Legacy,
        Default,
        Manual
    }
}

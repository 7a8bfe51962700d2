/*
 * Single mode Semi_Transparent, value 0, the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ShortcutOverlayMode
    {
        Semi_Transparent
    }
}

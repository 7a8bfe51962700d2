/*
 * Eight display modes numbered 0 to 7; Embedded, not Default, is 0, so it is the default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ConnectionDisplayMode
    {
        Embedded,
        Default,
        DetachedEmbedded,
        Fullscreen,
        Fullscreen_All,
        Large,
        Tabbed,
        Undocked
    }
}

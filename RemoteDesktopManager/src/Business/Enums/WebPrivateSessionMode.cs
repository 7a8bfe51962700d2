/*
 * Four modes numbered 0 to 3; Desktop, not Default, is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum WebPrivateSessionMode
    {
        Desktop,
        Default,
        Off,
        On
    }
}

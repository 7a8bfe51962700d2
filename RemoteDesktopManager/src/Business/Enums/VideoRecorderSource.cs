/*
 * Two sources; Desktop is 0 and the default, PrimaryScreen is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum VideoRecorderSource
    {
        Desktop,
        PrimaryScreen
    }
}

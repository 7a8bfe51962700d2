/*
 * Callback that receives a remote desktop's new width and height.
 */
namespace Daldevel.NativeSessions
{
    public delegate void DesktopSizeChanged(int width, int height);
}

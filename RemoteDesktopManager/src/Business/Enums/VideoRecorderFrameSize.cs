/*
 * Two sizes; Original is 0 and the default, NativeResolution is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum VideoRecorderFrameSize
    {
        Original,
        NativeResolution
    }
}

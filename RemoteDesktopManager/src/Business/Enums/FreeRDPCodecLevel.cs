/*
 * Two codec levels; Optimized is 0 and therefore the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum FreeRDPCodecLevel
    {
        Optimized,
        InitVideoFromSettings
    }
}

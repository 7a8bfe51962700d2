/*
 * Four audio quality modes numbered 0 to 3; Dynamic is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum RDPAudioQualityMode
    {
        Dynamic,
        AudioQualityModeGlobal,
        High,
        Medium
    }
}

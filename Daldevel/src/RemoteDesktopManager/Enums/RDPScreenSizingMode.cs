/*
 * Ways an RDP session's screen can be sized; SessionGlobal is the zero default value.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPScreenSizingMode
    {
        SessionGlobal,
        SmartSizing,
        DynamicResolution,
        PreserveAspectRatio,
        ScreenSizeAutoDetect
    }
}

/*
 * Two wait types: Default has the value zero and AfterOpening has one.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum VPNConnectionWaitType
    {
        Default,
        AfterOpening
    }
}

/*
 * Four alternate host modes; NodeSelectView, declared first, is the zero default.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum AlternateHostMode
    {
        NodeSelectView,
        PingReverse,
        PingReverseParallel,
        Prompt
    }
}

/*
 * One member, None, so every value of this type defaults to it.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum HostSourceMode
    {
        None
    }
}

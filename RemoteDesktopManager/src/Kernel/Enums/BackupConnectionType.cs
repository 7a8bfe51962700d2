/*
 * A single member, None, which is also the zero default value.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum BackupConnectionType
    {
        None
    }
}

/*
 * Three jump types: None is zero, then ExistingConnection one and Group two.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum JumpType
    {
        None,
        ExistingConnection,
        Group
    }
}

/*
 * Two batch action categories: None is zero, the default, and Web is one.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum BatchActionCategory
    {
        None,
        Web
    }
}

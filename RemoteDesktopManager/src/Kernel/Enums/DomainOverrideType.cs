/*
 * Four domain override types, with None first and so the zero default.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum DomainOverrideType
    {
        None,
        HostName,
        Override,
        Username
    }
}

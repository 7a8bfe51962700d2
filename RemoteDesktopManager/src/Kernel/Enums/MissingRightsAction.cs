/*
 * One member, Skip, the zero value every unset field holds.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum MissingRightsAction
    {
        Skip
    }
}

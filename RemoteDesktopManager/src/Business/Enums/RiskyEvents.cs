/*
 * Three policies numbered 0 to 2; Forbidden, not Inherit, is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum RiskyEvents
    {
        Forbidden,
        Inherit,
        Tolerant
    }
}

/*
 * Override values that a ConnectionPermission carries: Default, None or Restrict.
 */
namespace Daldevel.RemoteDesktopManager.Business.Entities
{
    public enum SecurityRoleOverride
    {
        Default,
        None,
        Restrict
    }
}

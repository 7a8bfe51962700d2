/*
 * Whether a vault belongs to a company or is personal.
 */
namespace Daldevel.RemoteDesktopManager.Business.Entities
{
    public enum VaultType
    {
        Company,
        Personal
    }
}

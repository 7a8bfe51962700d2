/*
 * Vault states; Active is the only value, so it is 0.
 */
namespace Daldevel.RemoteDesktopManager.Business.Entities
{
    public enum VaultState
    {
        Active
    }
}

/*
 * One member, PublicVault, so the zero default of this type is PublicVault.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum PrivateVaultConnectionType
    {
        PublicVault
    }
}

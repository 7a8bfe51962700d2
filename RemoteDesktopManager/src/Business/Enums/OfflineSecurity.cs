/*
 * Two options; SafePassword is 0, ForceAskPrivateVault is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum OfflineSecurity
    {
        SafePassword,
        ForceAskPrivateVault
    }
}

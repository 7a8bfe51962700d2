/*
 * Eleven destinations numbered 0 to 10; Default is 0, Automatic is 1, and VPN is 10.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum CredentialRepositoryDestination
    {
        Default,
        Automatic,
        DataEntry,
        DataEntrySendKeys,
        Gateway,
        General,
        Inherited,
        PrivateVault,
        RemoteDesktopGateway,
        SSHGateway,
        VPN
    }
}

/*
 * Twelve credential source modes numbered 0 to 11; AnotherUserCredentials is 0, so an unset field
 * holds it rather than Inherit or ProtocolDefault.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum CredentialSourceMode
    {
        AnotherUserCredentials,
        Connection,
        CustomData,
        Inherit,
        LinkedToAnotherEntryCredentials,
        Manual,
        MyPersonalCredentials,
        PrivateVaultConnection,
        PrivateVaultSearch,
        ProtocolDefault,
        UseAnotherUser,
        UserVaultSearch
    }
}

/*
 * Nine resolver connection types numbered 0 to 8; CentralDirectory is 0, the default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum CredentialResolverConnectionType
    {
        CentralDirectory,
        CredentialEntry,
        LocalJson,
        MultiUserLogin,
        OTP,
        Personal,
        SQLServerAuthentication,
        TOTP,
        UserVaultSearch
    }
}

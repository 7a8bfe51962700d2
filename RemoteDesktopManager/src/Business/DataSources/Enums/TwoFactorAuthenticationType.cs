/*
 * Lists the second-factor kinds; each descriptor in TwoFactorDescriptors passes one to its base
 * constructor.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public enum TwoFactorAuthenticationType
    {
        None,
        Duo,
        GoogleAuthenticator,
        Yubikey,
        Email,
        Sms,
        AzureMFA,
        Radius,
        VascoSoap
    }
}

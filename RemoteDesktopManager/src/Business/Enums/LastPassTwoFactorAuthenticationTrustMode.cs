/*
 * Single mode AskOnEveryRequest, value 0, held by any unset field.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum LastPassTwoFactorAuthenticationTrustMode
    {
        AskOnEveryRequest
    }
}

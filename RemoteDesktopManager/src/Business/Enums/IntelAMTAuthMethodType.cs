/*
 * Single method UseDigestAuthentication, value 0, so unset fields hold it.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum IntelAMTAuthMethodType
    {
        UseDigestAuthentication
    }
}

/*
 * Single option AllowNonTLSAuthentication, value 0, so unset fields hold it.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum IntelAMTWebSecurityType
    {
        AllowNonTLSAuthentication
    }
}

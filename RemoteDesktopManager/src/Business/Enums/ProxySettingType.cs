/*
 * Three setting types; None is 0, so unset fields read None.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ProxySettingType
    {
        None,
        UseCustomProxy,
        UseSystemProxy
    }
}

/*
 * Single group type Universal, value 0, the default of unset fields.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum GroupConnectionType
    {
        Universal
    }
}

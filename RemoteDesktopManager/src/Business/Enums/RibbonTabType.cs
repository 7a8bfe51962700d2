/*
 * Single tab type ConnectionTab, value 0, the enum's default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum RibbonTabType
    {
        ConnectionTab
    }
}

/*
 * Two dashboard modes; Tags is 0, ActiveChildSessionsTabs is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum GroupDashboardDisplayMode
    {
        Tags,
        ActiveChildSessionsTabs
    }
}

/*
 * Five date filters numbered 0 to 4; All is the default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DateFilter
    {
        All,
        Last30Days,
        Last7Days,
        Today,
        Yesterday
    }
}

/*
 * Single item type Group, value 0, the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ItemTypeEnum
    {
        Group
    }
}

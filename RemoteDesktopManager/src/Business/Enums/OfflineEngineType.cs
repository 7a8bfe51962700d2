/*
 * Single engine File with value 0, the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum OfflineEngineType
    {
        File
    }
}

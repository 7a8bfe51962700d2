/*
 * Single location OnTop, value 0, also the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum FilterLocation
    {
        OnTop
    }
}

/*
 * Single console type MKS, value 0, the enum's default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum VMWareConsoleType
    {
        MKS
    }
}

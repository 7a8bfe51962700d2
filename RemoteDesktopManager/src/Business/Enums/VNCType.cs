/*
 * Two types; Default is 0, UltraVNC is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum VNCType
    {
        Default,
        UltraVNC
    }
}

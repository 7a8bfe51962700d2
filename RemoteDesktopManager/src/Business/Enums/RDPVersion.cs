/*
 * Two versions; Default_Not_Set is 0, RDP80 is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum RDPVersion
    {
        Default_Not_Set,
        RDP80
    }
}

/*
 * Two integration modes; SessionManager is 0 and the default, Mstsc 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ApplicationIntegrationMode
    {
        SessionManager,
        Mstsc
    }
}

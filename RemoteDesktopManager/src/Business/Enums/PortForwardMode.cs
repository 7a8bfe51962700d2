/*
 * Three forwarding modes; Dynamic is 0, Local is 1, Remote is 2.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum PortForwardMode
    {
        Dynamic,
        Local,
        Remote
    }
}

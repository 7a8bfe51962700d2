/*
 * Six modes numbered 0 to 5; Auto shifts Even to 2, unlike SerialParity.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum SerialParityMode
    {
        None,
        Auto,
        Even,
        Mark,
        Odd,
        Space
    }
}

/*
 * Five parity values numbered 0 to 4; None is 0, Even is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum SerialParity
    {
        None,
        Even,
        Mark,
        Odd,
        Space
    }
}

/*
 * Four flow control values numbered 0 to 3; None is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum SerialFlowControl
    {
        None,
        DSR,
        Disable,
        Handshake
    }
}

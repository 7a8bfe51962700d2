/*
 * Five modes numbered 0 to 4; None is 0, Auto is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum SerialFlowControlMode
    {
        None,
        Auto,
        DSR,
        RequestToSend,
        XOnXOff
    }
}

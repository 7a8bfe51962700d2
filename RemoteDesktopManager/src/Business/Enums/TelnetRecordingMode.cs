/*
 * Two recording modes; SSH is 0 and the default, Telnet is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TelnetRecordingMode
    {
        SSH,
        Telnet
    }
}

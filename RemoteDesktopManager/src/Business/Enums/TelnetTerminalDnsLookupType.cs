/*
 * Three lookup types numbered 0 to 2; Auto is the default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TelnetTerminalDnsLookupType
    {
        Auto,
        OnServer,
        OnTerminal
    }
}

/*
 * One member, Embedded, which every unset value of this type holds.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum PowerShellRemoteConsoleConnectionMode
    {
        Embedded
    }
}

/*
 * Single mode AppendToFile, value 0, so unset fields hold it.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalLogMode
    {
        AppendToFile
    }
}

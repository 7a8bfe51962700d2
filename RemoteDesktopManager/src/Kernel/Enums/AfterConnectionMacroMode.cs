/*
 * Names the two after-connection macro modes; Entry, declared first, is zero.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum AfterConnectionMacroMode
    {
        Entry,
        Script
    }
}

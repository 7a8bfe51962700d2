/*
 * One member, Default, the zero value every unset field of it holds.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum SynchronizeDocumentToOfflineMode
    {
        Default
    }
}

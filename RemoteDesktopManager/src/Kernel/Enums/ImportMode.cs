/*
 * Two import modes: Import, the zero default, and Paste, which is one.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum ImportMode
    {
        Import,
        Paste
    }
}

/*
 * Four document data modes; AsProtectedFile, declared first, has the value zero.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum DocumentDataMode
    {
        AsProtectedFile,
        Attachment,
        Embedded,
        FileSystem
    }
}

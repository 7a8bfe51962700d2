/*
 * Single action OpenSession with value 0, the enum's default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum EntryAction
    {
        OpenSession
    }
}

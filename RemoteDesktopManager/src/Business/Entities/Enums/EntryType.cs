/*
 * Two kinds of entry: a group or a session.
 */
namespace Daldevel.RemoteDesktopManager.Business.Entities
{
    public enum EntryType
    {
        Group,
        Session
    }
}

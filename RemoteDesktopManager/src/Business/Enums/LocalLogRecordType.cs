/*
 * Two record types; Local is 0 and the default, Message is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum LocalLogRecordType
    {
        Local,
        Message
    }
}

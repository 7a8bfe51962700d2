/*
 * Three date kinds numbered 0 to 2; Local is the default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ConnectionLogGridDateKind
    {
        Local,
        LocalTime,
        Timestamp
    }
}

/*
 * Kinds of local log event; LocalLogManager treats only Error differently.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    public enum LocalLogType
    {
        Information,
        Warning,
        Error
    }
}

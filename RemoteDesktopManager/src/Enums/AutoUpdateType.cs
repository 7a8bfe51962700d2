/*
 * Choices for automatic updating; AskBeforeInstall is value 0, the default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum AutoUpdateType
    {
        AskBeforeInstall,
        BetaOnly,
        Stable
    }
}

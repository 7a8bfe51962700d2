/*
 * Three modes; Auto is 0, Normal is 1, RXVTHomeEnd is 2.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalHomeEndKeyMode
    {
        Auto,
        Normal,
        RXVTHomeEnd
    }
}

/*
 * Three cursor shapes; Bar is 0 and the default, Underline is 2.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum CursorType
    {
        Bar,
        Block,
        Underline
    }
}

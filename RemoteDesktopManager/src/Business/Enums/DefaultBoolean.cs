/*
 * Three values; Default is 0, False is 1, True is 2.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DefaultBoolean
    {
        Default,
        False,
        True
    }
}

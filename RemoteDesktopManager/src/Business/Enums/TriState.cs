/*
 * Three states; Auto is 0, Disabled is 1, Enabled is 2.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TriState
    {
        Auto,
        Disabled,
        Enabled
    }
}

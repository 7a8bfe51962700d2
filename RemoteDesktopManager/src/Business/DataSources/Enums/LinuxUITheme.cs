/*
 * Holds a single theme value, Default, for the Linux interface.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public enum LinuxUITheme
    {
        Default
    }
}

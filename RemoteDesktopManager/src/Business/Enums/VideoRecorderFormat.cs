/*
 * Single format Wmv with value 0, the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum VideoRecorderFormat
    {
        Wmv
    }
}

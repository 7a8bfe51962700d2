/*
 * Single value Default, numbered 0, matching the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum FtpApplication
    {
        Default
    }
}

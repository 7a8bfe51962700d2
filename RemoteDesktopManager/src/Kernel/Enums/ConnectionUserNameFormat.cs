/*
 * One member, NoConversion, so any unset field of this type holds it.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum ConnectionUserNameFormat
    {
        NoConversion
    }
}

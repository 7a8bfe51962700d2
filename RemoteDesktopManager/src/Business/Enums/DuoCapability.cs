/*
 * Single value Auto, 0, the default of any unset field.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DuoCapability
    {
        Auto
    }
}

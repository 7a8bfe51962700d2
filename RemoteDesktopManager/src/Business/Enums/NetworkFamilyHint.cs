/*
 * Three family hints; DualStack is 0 and so the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum NetworkFamilyHint
    {
        DualStack,
        IPv4,
        IPv6
    }
}

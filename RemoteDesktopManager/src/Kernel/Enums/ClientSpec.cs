/*
 * Three client specs declared V10, V7, V8, so V10 is zero and V8 two.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum ClientSpec
    {
        V10,
        V7,
        V8
    }
}

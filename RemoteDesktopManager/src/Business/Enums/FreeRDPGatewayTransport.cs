/*
 * Single transport Auto with value 0, the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum FreeRDPGatewayTransport
    {
        Auto
    }
}

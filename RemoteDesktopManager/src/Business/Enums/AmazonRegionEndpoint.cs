/*
 * Two region choices; USWest2 is 0, so unset fields hold it.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum AmazonRegionEndpoint
    {
        USWest2,
        US_EAST_2
    }
}

/*
 * Callback reporting a changed rectangle by x, y, width and height.
 */
namespace Daldevel.NativeSessions
{
    public delegate void RegionUpdated(int x, int y, int width, int height);
}

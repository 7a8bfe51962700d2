namespace Daldevel.RemoteDesktopManager.Core
{
    /// <summary>
    /// A position on the screen, in pixels.
    /// </summary>
    public class Point
    {
        public Point()
        {
        }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }

        public int Y { get; set; }
    }
}

/*
 * A mutable pixel rectangle holding a position and a size.
 */
namespace Daldevel.RemoteDesktopManager.Core
{
    /// <summary>
    /// An area of the screen, in pixels.
    /// </summary>
    public class Rectangle
    {
        public Rectangle()
        {
        }

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public int X { get; set; }

        public int Y { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        /// <summary>
        /// Location is a new Point on each read, so changing it does not move the rectangle.
        /// </summary>
        public Point Location => new Point(X, Y);
    }
}

/*
 * Mirrors a packed native display record and derives pixel size and primary status from it.
 */
using System.Runtime.InteropServices;

namespace Daldevel.NativeSessions
{
    /// <summary>
    /// Pack = 1 removes padding, so field order and types must match the native layout byte for
    /// byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Display2
    {
        public double backingScaleFactor;
        public double displayScaleFactor;
        public uint displayId;
        public short displayTop;
        public short displayLeft;
        public short displayBottom;
        public short displayRight;
        public short backingTop;
        public short backingLeft;
        public short backingBottom;
        public short backingRight;
        public uint displayFlags;
        public PixelFormat pixelFormat;

        /// <summary>
        /// Width and Height use the backing rectangle, so left 0 and right 2880 give a width of
        /// 2880.
        /// </summary>
        public int Width => backingRight - backingLeft;
        public int Height => backingBottom - backingTop;
        public bool IsPrimary => (displayFlags & 0x1) != 0;
    }
}

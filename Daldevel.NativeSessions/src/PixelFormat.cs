/*
 * Lays out a pixel format record with no padding between fields (Pack = 1). It holds per-channel
 * maxima and shifts and ends in a 3-byte array. Marshalled, it is 4 + 6 + 3 + 3 = 16 bytes, so
 * padding must always have exactly 3 elements.
 */
using System.Runtime.InteropServices;

namespace Daldevel.NativeSessions
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PixelFormat
    {
        public byte bitsPerPixel;
        public byte depth;
        public byte bigEndian;
        public byte trueColor;

        public ushort redMax;
        public ushort greenMax;
        public ushort blueMax;

        public byte redShift;
        public byte greenShift;
        public byte blueShift;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] padding;
    }
}

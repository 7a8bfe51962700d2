/*
 * Mirrors a native display-information record byte for byte. Pack = 1 removes any padding between
 * the fields. The displays array is marshalled inline as exactly 25 Display2 slots, whatever the
 * display count, so SizeConst must match the native array length.
 */
using System.Runtime.InteropServices;

namespace Daldevel.NativeSessions
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct DisplayInfo2
    {
        public ushort version;
        public ushort globalDisplayWidth;
        public ushort globalDisplayHeight;
        public ushort globalBackingWidth;
        public ushort globalBackingHeight;
        public int displayId;
        public uint displayFlags;
        public ushort numberOfDisplays;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
        public Display2[] displays; // 25 is the max count. See: https://developer.apple.com/library/mac/samplecode/MultiRes_Remote_Desktop_Sender_v3/Introduction/Intro.html macros.h: 67
    }
}

/*
 * Collects input-protocol constants as static readonly fields: keyboard event flags, lock-key sync
 * bits, pointer button and wheel flags, and Apple keyboard type codes. It also holds a table that
 * maps each key index to an Apple keyboard type. The class keeps no instance state, and every
 * member is reached through the type name.
 */
namespace Daldevel.NativeSessions
{
    public class RDPConstants
    {
        /// <summary>
        /// Empty, because instances carry nothing.
        /// </summary>
        public RDPConstants()
        {
        }

        /// <summary>
        /// These three codes, 0, 1 and 2, are the only values stored in APPLE_KEYBOARDS.
        /// </summary>
        public static readonly int APPLE_KEYBOARD_TYPE_ANSI = 0;
        public static readonly int APPLE_KEYBOARD_TYPE_ISO = 1;
        public static readonly int APPLE_KEYBOARD_TYPE_JIS = 2;

        /// <summary>
        /// Stored as uint, unlike the int keyboard type codes, so mixing them with int values needs
        /// an explicit cast.
        /// </summary>
        public static readonly uint APPLE_VK_ANSI_Grave = 50;
        public static readonly uint APPLE_VK_CapsLock = 57;
        public static readonly uint APPLE_VK_ISO_Section = 10;

        /// <summary>
        /// KBDEXT and KBD_FLAGS_EXTENDED share the value 0x0100 but differ in type: one is a ushort
        /// and the other an int.
        /// </summary>
        public static readonly ushort KBDEXT = 0x0100;

        /// <summary>
        /// Each flag is a distinct bit meant to be combined with OR. DOWN is bit 14 and RELEASE is
        /// bit 15, so a release carrying the extended bit is 0x8000 | 0x0100 = 0x8100.
        /// </summary>
        public static readonly int KBD_FLAGS_DOWN = 0x4000;
        public static readonly int KBD_FLAGS_EXTENDED= 0x0100;
        public static readonly int KBD_FLAGS_RELEASE = 0x8000;

        /// <summary>
        /// Each lock key has its own bit, so a combined state is their OR. For example, Num Lock
        /// with Caps Lock is 0x2 | 0x4 = 0x6.
        /// </summary>
        public static readonly int KBD_SYNC_SCROLL_LOCK = 0x00000001;
        public static readonly int KBD_SYNC_NUM_LOCK = 0x00000002;
        public static readonly int KBD_SYNC_CAPS_LOCK = 0x00000004;
        public static readonly int KBD_SYNC_KANA_LOCK = 0x00000008;

        /// <summary>
        /// Two distinct keycode source types, 1 and 2.
        /// </summary>
        public static readonly uint KEYCODE_TYPE_APPLE = 1;
        public static readonly uint KEYCODE_TYPE_EVDEV = 2;

        /// <summary>
        /// The button flags 0x1000, 0x2000 and 0x4000 are separate bits, combined with
        /// PTRFLAGS_DOWN for a press. For example, left button down is 0x8000 | 0x1000 = 0x9000.
        /// MOVE and the two WHEEL values sit in lower bits, so they can be ORed in without
        /// overlapping the button bits.
        /// </summary>
        public static readonly int PTRFLAGS_DOWN = 0x8000;
        public static readonly int PTRFLAGS_LBUTTON = 0x1000;
        public static readonly int PTRFLAGS_MBUTTON = 0x4000;
        public static readonly int PTRFLAGS_MOVE = 0x0800;
        public static readonly int PTRFLAGS_RBUTTON = 0x2000;
        public static readonly int PTRFLAGS_WHEEL = 0x0200;
        public static readonly int PTRFLAGS_WHEEL_NEGATIVE = 0x0100;

        /// <summary>
        /// The extended-button set reuses 0x8000 for DOWN but has its own low button bits. A press
        /// of button 2 is 0x8000 | 0x0002 = 0x8002.
        /// </summary>
        public static readonly int PTR_XFLAGS_DOWN = 0x8000;
        public static readonly int PTR_XFLAGS_BUTTON1 = 0x0001;
        public static readonly int PTR_XFLAGS_BUTTON2 = 0x0002;

        /// <summary>
        /// Indexed by key position from 0 and holding 107 entries (indices 0 to 106). The trailing
        /// comment on each row gives the index of its last element; for example, index 15 is ISO
        /// and index 22 is JIS. An index of 107 or more throws IndexOutOfRangeException, so callers
        /// must range-check first. The readonly modifier fixes only the array reference, and its
        /// elements can still be assigned.
        /// </summary>
        public static readonly int[] APPLE_KEYBOARDS = new int[]
        {
            // Apple keyboard type lookup. Most scancodes are ANSI.
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, // 4
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, // 9
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, // 14
            APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, // 19
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_JIS, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ISO, // 24
            APPLE_KEYBOARD_TYPE_JIS, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_JIS, APPLE_KEYBOARD_TYPE_ANSI, // 29
            APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_JIS, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_JIS, APPLE_KEYBOARD_TYPE_JIS, // 34
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_JIS, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, // 39
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_JIS, APPLE_KEYBOARD_TYPE_ANSI, // 44
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ISO, // 49
            APPLE_KEYBOARD_TYPE_JIS, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, // 54
            APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_JIS, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, // 59
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ISO, // 64
            APPLE_KEYBOARD_TYPE_JIS, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_JIS, APPLE_KEYBOARD_TYPE_ANSI, // 69
            APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_JIS, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ISO, // 74
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, // 79
            APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_JIS, // 84
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, // 89
            APPLE_KEYBOARD_TYPE_ISO, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, // 94
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ISO, // 99
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI, // 104
            APPLE_KEYBOARD_TYPE_ANSI, APPLE_KEYBOARD_TYPE_ANSI
        };
    }
}

using System;
using System.Runtime.InteropServices;

namespace Daldevel.NativeSessions
{
    /// <summary>
    /// Holds a NUL-terminated UTF-8 copy of a string in unmanaged memory; a null string gives a
    /// zero Handle.
    /// </summary>
    public partial class Utf8StringContainer
    {
        public Utf8StringContainer(string str)
        {
            Handle = Marshal.StringToCoTaskMemUTF8(str);
        }

        public void Dispose()
        {
            Marshal.FreeCoTaskMem(Handle);
            Handle = IntPtr.Zero;
        }
    }
}

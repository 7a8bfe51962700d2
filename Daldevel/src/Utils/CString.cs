using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Daldevel.Utils
{
    /// <summary>
    /// A NUL-terminated UTF-8 copy of a string in unmanaged memory; a null string gives a Zero handle.
    /// </summary>
    public sealed class CString : IDisposable
    {
        public CString(string value)
        {
            if (value == null)
                return;

            byte[] bytes = Encoding.UTF8.GetBytes(value);
            Length = bytes.Length;
            Handle = Marshal.AllocHGlobal(bytes.Length + 1);
            Marshal.Copy(bytes, 0, Handle, bytes.Length);
            Marshal.WriteByte(Handle, bytes.Length, 0);
        }

        public IntPtr Handle { get; private set; }

        /// <summary>
        /// UTF-8 bytes, without the terminating NUL.
        /// </summary>
        public int Length { get; private set; }

        public static explicit operator CString(string value) => new CString(value);

        public void Dispose()
        {
            if (Handle != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(Handle);
                Handle = IntPtr.Zero;
                Length = 0;
            }
        }
    }

    public static class CStringExtensions
    {
        public static string FromCString(this IntPtr value)
        {
            return value == IntPtr.Zero ? null : Marshal.PtrToStringUTF8(value);
        }

        /// <summary>
        /// Copies count bytes to dest, at most destSize, and always ends dest with a NUL.
        /// </summary>
        public static void CopyTo(this IntPtr source, IntPtr dest, int destSize, int count)
        {
            if (source == IntPtr.Zero || dest == IntPtr.Zero || destSize <= 0)
                return;

            int length = Math.Min(count, destSize);
            byte[] buffer = new byte[length];
            Marshal.Copy(source, buffer, 0, length);
            Marshal.Copy(buffer, 0, dest, length);
            Marshal.WriteByte(dest, length == destSize ? destSize - 1 : length, 0);
        }
    }
}

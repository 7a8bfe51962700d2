/*
 * Wraps a block of unmanaged heap memory behind IMemoryBuffer. NewInstance allocates it with
 * Marshal.AllocHGlobal, and Dispose frees it with Marshal.FreeHGlobal, then zeroes Handle and Size
 * so a second call returns early.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.NativeSessions
{
    /// <summary>
    /// Allocate memory using P/Invoke AllocHGlobal() and freeing it with FreeHGlobal().
    /// </summary>
    public class UnmanagedMemoryBuffer : IMemoryBuffer
    {
        private UnmanagedMemoryBuffer()
        {
            Lock = new object();
        }

        public int Size { get; private set; }

        public IntPtr Handle { get; private set; }

        public object Lock { get; private set; }

        public void Dispose()
        {
            if (this.Handle == IntPtr.Zero)
            {
                return;
            }

            Marshal.FreeHGlobal(this.Handle);
            this.Handle = IntPtr.Zero;
            this.Size = 0;
        }

        public static IMemoryBuffer NewInstance(int size)
        {
            // A zero or negative size yields null rather than an empty buffer, so callers must
            // null-check.
            if (size <= 0)
            {
                return null;
            }

            // The allocated bytes are not cleared, so readers see whatever the heap held until the
            // block is written.
            var inst = new UnmanagedMemoryBuffer
            {
                Size = size,
                Handle = Marshal.AllocHGlobal(size)
            };

            return inst.Handle != IntPtr.Zero ? inst : null;
        }
    }
}

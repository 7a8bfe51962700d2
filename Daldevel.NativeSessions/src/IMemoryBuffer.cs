/*
 * Describes a native memory block: its size, its pointer, and a lock object for shared access.
 */
using System;

namespace Daldevel.NativeSessions
{
    public interface IMemoryBuffer
    {
        int Size { get; }
        IntPtr Handle { get; }
        object Lock { get; }

        void Dispose();
    }
}

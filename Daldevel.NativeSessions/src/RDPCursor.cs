/*
 * Groups a native data pointer, a Gdk cursor and its memory buffer.
 */
using Gdk;
using System;

namespace Daldevel.NativeSessions
{
    public struct RDPCursor
    {
        public IntPtr data;
        public Gdk.Cursor cursor;
        public IMemoryBuffer buffer;
    }
}

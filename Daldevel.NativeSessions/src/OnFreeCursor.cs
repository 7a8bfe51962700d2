/*
 * Callback given a cursor id that returns a native pointer.
 */
using System;

namespace Daldevel.NativeSessions
{
    public delegate IntPtr OnFreeCursor(long id);
}

/*
 * Callback given a pointer to certificate data and its size that returns an int; VNCSession
 * substitutes -1 when no handler is set.
 */
using System;

namespace Daldevel.NativeSessions
{
    public delegate int VerifyCertificate(IntPtr data, int size);
}

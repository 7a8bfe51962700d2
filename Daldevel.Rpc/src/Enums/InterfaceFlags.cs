/*
 * Flag bits kept per RPC interface, with Implemented the only named bit.
 */
using System;

namespace Daldevel.Rpc.Enums
{
    [Flags]
    internal enum InterfaceFlags : ushort
    {
        None = 0,
        Implemented = 1
    }
}

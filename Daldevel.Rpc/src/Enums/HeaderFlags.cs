using System;

namespace Daldevel.Rpc.Enums
{
    // The low byte carries the Error code of a result.
    [Flags]
    internal enum HeaderFlags : ushort
    {
        None = 0,
        Response = 0x100,
        Failure = 0x200
    }
}

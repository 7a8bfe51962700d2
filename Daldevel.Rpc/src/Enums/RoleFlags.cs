/*
 * Roles a peer announces in its handshake; Caller and Callee can be combined.
 */
using System;

namespace Daldevel.Rpc.Enums
{
    [Flags]
    internal enum RoleFlags : byte
    {
        None = 0,
        Caller = 1,
        Callee = 2
    }
}

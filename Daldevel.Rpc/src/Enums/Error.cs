/*
 * Byte-sized RPC result codes; ResultMessage puts them in the header flags' low byte.
 */
namespace Daldevel.Rpc.Enums
{
    internal enum Error : byte
    {
        None = 0,
        InvalidInterface = 1,
        InvalidProcedure = 2,
        InvocationFailed = 3
    }
}

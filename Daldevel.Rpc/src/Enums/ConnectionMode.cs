/*
 * Two RPC connection modes; Duplex is the zero default value.
 */
namespace Daldevel.Rpc.Enums
{
    internal enum ConnectionMode
    {
        Duplex,
        Simplex
    }
}

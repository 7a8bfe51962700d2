/*
 * Supplies the Interface description of an RPC type.
 */
namespace Daldevel.Rpc.Structures
{
    internal interface IInterfaceProvider
    {
        Interface GetInterface();
    }
}

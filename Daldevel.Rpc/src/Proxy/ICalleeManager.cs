/*
 * Accepts an object to register as a callee of RPC calls.
 */
namespace Daldevel.Rpc.Proxy
{
    public interface ICalleeManager
    {
        void RegisterCallee(object callee);
    }
}

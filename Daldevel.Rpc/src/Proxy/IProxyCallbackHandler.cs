/*
 * Receives a proxy's method call by interface and procedure name, together with its arguments, and
 * returns the call's result.
 */
using System.Reflection;

namespace Daldevel.Rpc.Proxy
{
    public interface IProxyCallbackHandler
    {
        object HandleProxyCallback(string interfaceName, string procedureName, object[] parameters, MethodBase methodBase);
    }
}

/*
 * Lets a callee object be stored under its interface's ID by wrapping both in a TargetedInterface.
 */
using Daldevel.Rpc.Structures;
using Interface = Daldevel.Rpc.Structures.Interface;

namespace Daldevel.Rpc.Misc
{
    internal class CalleeCollection : InterfaceCollection<TargetedInterface>
    {
        public void Set(Interface @interface, object callee)
        {
            this.Set(new TargetedInterface(@interface, callee));
        }
    }
}

/*
 * Pairs an interface definition with the object whose methods implement it, so that an incoming
 * call can be invoked on Target.
 */
using Daldevel.Rpc.Structures;

namespace Daldevel.Rpc.Misc
{
    internal class TargetedInterface : IInterfaceProvider
    {
        public TargetedInterface(Interface @interface, object target)
        {
            this.Interface = @interface;
            this.Target = target;
        }

        public object Target { get; }

        private Interface Interface { get; }

        public Interface GetInterface()
        {
            return this.Interface;
        }
    }
}

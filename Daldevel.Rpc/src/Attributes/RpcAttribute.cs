/*
 * Marks interfaces, classes or methods for RPC with an optional wire name; GetName falls back to
 * the member's own name when none is given.
 */
using System;
using System.Reflection;

namespace Daldevel.Rpc.Attributes
{
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class | AttributeTargets.Method)]
    public class RpcAttribute : Attribute
    {
        public RpcAttribute(string name = null)
        {
            Name = name;
        }

        public string Name { get; }

        public string GetName(MemberInfo member)
        {
            return Name ?? member.Name;
        }
    }
}

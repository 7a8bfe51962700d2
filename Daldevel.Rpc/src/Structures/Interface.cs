using System;
using System.Linq;
using System.Reflection;
using Daldevel.Rpc.Attributes;
using Daldevel.Rpc.Enums;
using Daldevel.Rpc.Helpers;
using Daldevel.Rpc.Serialization;
using Daldevel.Rpc.Utils;

namespace Daldevel.Rpc.Structures
{
    /// <summary>
    /// Describes an RPC interface as an ID, flags, a name and a list of procedures. It is built by
    /// reflection from a .NET type and written to or read from the binary format. CreateDefinition
    /// picks the interface type, numbers its methods (including those of inherited interfaces) from
    /// zero, and names it from RpcAttribute or the type name. LoadFromResponse copies another
    /// definition's ID onto this one, and gives each procedure the ID of the same-named procedure.
    /// </summary>
    internal class Interface : ISerializable, IInterfaceProvider
    {
        public Interface()
            : this(default(ushort), string.Empty, null)
        { }

        public Interface(ushort id, string name, Procedure[] procedures)
        {
            ID = id;
            Name = name;
            Procedures = procedures;
        }

        public ushort ID { get; set; }

        public InterfaceFlags Flags { get; set; }

        public string Name { get; set; }

        public Procedure[] Procedures { get; set; }

        public Interface GetInterface()
        {
            return this;
        }

        public void Serialize(CustomBinaryWriter writer)
        {
            writer.Write(ID);
            // Field order must match Deserialize: ID, flags as a ushort, the length-prefixed name,
            // then the counted procedure array.
            writer.Write((ushort)Flags);
            writer.Write((RpcName)Name);
            writer.Write(Procedures);
        }

        public void Deserialize(CustomBinaryReader reader)
        {
            ID = reader.ReadUInt16();
            Flags = (InterfaceFlags)reader.ReadUInt16();
            Name = (string)reader.Read<RpcName>();
            Procedures = reader.ReadArray<Procedure>();
        }

        public void LoadFromResponse(Interface @interface)
        {
            ID = @interface.ID;
            foreach (var procedure in Procedures)
            {
                // Procedures are matched by name, and when several share a name the first one
                // wins. A name missing from the response makes FirstOrDefault return null, and
                // reading .ID on it then throws.
                procedure.ID = @interface.Procedures.Where(p => p.Name == procedure.Name).FirstOrDefault().ID;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public static string GetInterfaceName(Type interfaceType)
        {
            var attribute = interfaceType.GetTypeInfo().GetCustomAttribute<RpcAttribute>();

            // Get attribute from base types

            if (attribute == null)
            {
                foreach (var baseType in interfaceType.GetInterfaces())
                {
                    // For an interface type, only attributes declared directly on its base
                    // interfaces are checked. For a class, each implemented interface is searched
                    // recursively.
                    var recursiveResult = interfaceType.GetTypeInfo().IsInterface
                        ? baseType.GetTypeInfo().GetCustomAttribute<RpcAttribute>()?.GetName(baseType.GetTypeInfo())
                        : GetInterfaceName(baseType);

                    if (recursiveResult != null)
                    {
                        return recursiveResult;
                    }
                }
            }

            // Without an attribute the type's own name is used, so an unattributed IFoo is named
            // IFoo.
            return attribute?.GetName(interfaceType.GetTypeInfo()) ?? interfaceType.GetTypeInfo().Name;
        }

        public static Interface CreateDefinition(object obj) => CreateDefinition(obj.GetType());

        public static Interface CreateDefinition(Type type)
        {
            // A class with exactly one interface uses it. A class with several uses the first one
            // marked with RpcAttribute, and gets null if none is marked.
            var interfaceType = type.GetTypeInfo().IsInterface
                ? type
                : (type.GetInterfaces().Length == 1
                    ? type.GetInterfaces()[0]
                    : type.GetInterfaces().FirstOrDefault(i => i.GetTypeInfo().IsDefined(typeof(RpcAttribute))));

            return CreateDefinitionFromInterface(interfaceType);
        }

        private static Interface CreateDefinitionFromInterface(Type interfaceType)
        {
            var procedures = new System.Collections.Generic.List<Procedure>();

            // The type's own methods come first, then those of each inherited interface, and IDs
            // follow this sequence as 0, 1, 2 and so on.
            foreach (var method in interfaceType.GetMethods().Concat(interfaceType.GetInterfaces().SelectMany(i => i.GetMethods())))
            {
                procedures.Add(CreateProcedureFromMethod(method, (ushort)procedures.Count));
            }

            return new Interface()
            {
                Name = GetInterfaceName(interfaceType),
                Procedures = procedures.ToArray()
            };
        }

        private static Procedure CreateProcedureFromMethod(MethodInfo method, ushort id, string defaultName = null)
        {
            // An attribute name takes priority, then defaultName, then the method's own name.
            var name = method.GetCustomAttribute<RpcAttribute>()?.GetName(method) ?? (defaultName ?? method.Name);

            return new Procedure(id, name, method);
        }
    }
}

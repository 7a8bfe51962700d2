using System;
using System.Linq;
using System.Reflection;
using Daldevel.Rpc.Serialization;

namespace Daldevel.Rpc.Structures
{
    /// <summary>
    /// Describes one remote procedure by its ID, its name and the reflected method behind it. On
    /// the wire the method is sent as its declaring type's assembly-qualified name plus a signature
    /// string. When reading, the method is looked up again among the non-static methods of that
    /// type whose signature matches, preferring one with the same name. This lookup happens only if
    /// the type resolves and is an interface.
    /// </summary>
    internal class Procedure : ISerializable
    {
        public Procedure()
            : this(default(ushort), string.Empty, null)
        { }

        public Procedure(ushort id, string name, MethodInfo methodInfo)
        {
            ID = id;
            Name = name;
            MethodInfo = methodInfo;
        }

        public ushort ID { get; set; }

        public string Name { get; set; }

        internal MethodInfo MethodInfo { get; private set; }

        public void Serialize(CustomBinaryWriter writer)
        {
            writer.Write(ID);
            writer.Write((RpcName)Name);
            writer.Write(MethodInfo.DeclaringType.AssemblyQualifiedName);
            writer.Write(GetParameterStrings(MethodInfo));
        }

        public void Deserialize(CustomBinaryReader reader)
        {
            ID = reader.ReadUInt16();
            Name = (string)reader.Read<RpcName>();

            var assemblyQualifiedName = reader.ReadString();
            var parameters = reader.ReadString();

            var declaringType = Type.GetType(assemblyQualifiedName);

            // A declaring type that is not an interface is discarded, which leaves MethodInfo
            // null.
            if (declaringType != null && !declaringType.GetTypeInfo().IsInterface)
            {
                declaringType = null;
            }

            var candidates = declaringType?.GetMethods().Where(m => !m.IsStatic && GetParameterStrings(m) == parameters);

            // If no match has the same name, the first signature match is used, for example when
            // the wire name came from an RpcAttribute.
            MethodInfo = candidates?.FirstOrDefault(m => m.Name == Name) ?? candidates?.FirstOrDefault();
        }

        public override string ToString()
        {
            return Name;
        }

        private string GetParameterStrings(MethodInfo method)
        {
            // Produces "Type name" pairs joined by ", ", such as "System.Int32 a, System.String
            // b". A null method gives an empty string.
            return string.Join(", ", (method?.GetParameters().Select(p => $"{p.ParameterType} {p.Name}") ?? Array.Empty<string>()).ToArray());
        }
    }
}

/*
 * Extends BinaryReader so it can read ISerializable values: a new instance is created and then
 * fills itself from the stream. Arrays are read as a UInt16 count followed by that many elements,
 * which matches the layout CustomBinaryWriter produces.
 */
using System.IO;
using Daldevel.Rpc.Helpers;
using Daldevel.Rpc.Utils;

namespace Daldevel.Rpc.Serialization
{
    internal class CustomBinaryReader : BinaryReader
    {
        public CustomBinaryReader(Stream input)
            : base(input)
        {
        }

        public T Read<T>() where T : ISerializable
        {
            // If the type cannot be instantiated, a warning is logged and default is returned
            // (null for reference types), and nothing is read from the stream.
            if (!TypeHelper.TryCreateInstance<T>(out T result))
            {
                Logger.Warning("Could not instanciate type " + typeof(T).Name);
                return default(T);
            }

            result.Deserialize(this);

            return result;
        }

        public T[] ReadArray<T>() where T : ISerializable, new()
        {
            // A count of zero yields an empty array.
            var length = ReadUInt16();
            var serializables = new T[length];

            for (var i = 0; i < length; i++)
            {
                serializables[i] = Read<T>();
            }

            return serializables;
        }
    }
}

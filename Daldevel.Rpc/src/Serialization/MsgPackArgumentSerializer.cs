/*
 * Packs and unpacks single values with MsgPack, using the default serialization context's
 * serializer for the given type. A void type writes nothing and reads back null, so methods
 * without a result can share the same path.
 */
using System;
using System.IO;
using MsgPack.Serialization;

namespace Daldevel.Rpc.Serialization
{
    internal class MsgPackArgumentSerializer : IArgumentSerializer
    {
        public void Serialize(object obj, Type type, MemoryStream stream)
        {
            if (type == typeof(void))
            {
                return;
            }

            var serializer = SerializationContext.Default.GetSerializer(type);

            serializer.Pack(stream, obj);
        }

        public object Deserialize(Type type, MemoryStream stream)
        {
            if (type == typeof(void))
            {
                return null;
            }

            var serializer = SerializationContext.Default.GetSerializer(type);

            return serializer.Unpack(stream);
        }
    }
}

// Stand-in for MsgPack.Cli's MsgPack.Serialization (SerializationContext, MessagePackSerializer):
// only the members Daldevel.Rpc calls, handing the work on to the MessagePack package.
using System;
using System.Buffers;
using System.IO;
using MessagePack;
using MessagePack.Resolvers;

namespace MsgPack.Serialization
{
    public class SerializationContext
    {
        public static SerializationContext Default { get; } = new SerializationContext();

        public MessagePackSerializer GetSerializer(Type targetType)
        {
            return new MessagePackSerializer(targetType);
        }
    }

    public class MessagePackSerializer
    {
        private static readonly MessagePackSerializerOptions options =
            MessagePackSerializerOptions.Standard.WithResolver(ContractlessStandardResolverAllowPrivate.Instance);

        private readonly Type type;

        internal MessagePackSerializer(Type type)
        {
            this.type = type;
        }

        public void Pack(Stream stream, object objectTree)
        {
            global::MessagePack.MessagePackSerializer.Serialize(type, stream, objectTree, options);
        }

        // Reads exactly one value and leaves the stream just after it.
        public object Unpack(Stream stream)
        {
            // This stub needs a seekable stream, unlike MsgPack.Cli, which reads any stream: it
            // reads all remaining bytes, then seeks back over those unused.
            byte[] rest = new byte[stream.Length - stream.Position];
            stream.ReadExactly(rest);
            var reader = new MessagePackReader(new ReadOnlySequence<byte>(rest));
            object value = global::MessagePack.MessagePackSerializer.Deserialize(type, ref reader, options);
            stream.Position -= rest.Length - reader.Consumed;
            return value;
        }
    }
}

/*
 * Wraps a string for the wire as a one-byte length, then up to 127 UTF-8 bytes, then a trailing
 * zero byte, and converts to and from string.
 */
using System;
using System.Text;
using Daldevel.Rpc.Serialization;

namespace Daldevel.Rpc.Structures
{
    internal class RpcName : ISerializable
    {
        private const int maxNameLength = 127;

        private string value;

        public static explicit operator RpcName(string name)
        {
            return new RpcName()
            {
                value = name
            };
        }

        public static implicit operator string(RpcName name)
        {
            return name.value;
        }

        public void Deserialize(CustomBinaryReader reader)
        {
            var length = reader.ReadByte();
            var name = reader.ReadBytes(length);

            // The trailing zero is read and discarded so that the stream is left just past the
            // name.
            reader.ReadByte();

            value = Encoding.UTF8.GetString(name);
        }

        public void Serialize(CustomBinaryWriter writer)
        {
            var rpcName = Encoding.UTF8.GetBytes(value ?? string.Empty);
            // A 200-byte name writes a length of 127 followed by its first 127 bytes, and a null
            // value writes length 0.
            var length = (byte)Math.Min(maxNameLength, rpcName.Length);
            writer.Write(length);
            writer.Write(rpcName, 0, length);
            writer.Write((byte)0);
        }
    }
}

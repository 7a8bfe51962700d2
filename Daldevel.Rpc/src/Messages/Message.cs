/*
 * Base of every RPC message. Serialize writes the common header and then asks the subclass for its
 * body. Deserialize skips the length, type and reserved byte, keeps only the flags, and then reads
 * the body. The type byte is not checked on read, so the subclass must be chosen before
 * Deserialize is called, as MessageType.CreateInstance allows.
 */
using Daldevel.Rpc.Enums;
using Daldevel.Rpc.Serialization;

namespace Daldevel.Rpc.Messages
{
    // Header: u32 packet length (set by BaseConnection.Send), u8 type, u8 reserved, u16 flags.
    internal abstract class Message : ISerializable
    {
        public abstract MessageType Type { get; }

        public HeaderFlags Flags { get; set; }

        public void Serialize(CustomBinaryWriter writer)
        {
            writer.BeginLengthPrefix(CustomBinaryWriter.LengthType.UInt);
            writer.Write((byte)Type);
            writer.Write((byte)0);
            writer.Write((ushort)Flags);
            SerializeBody(writer);
        }

        public void Deserialize(CustomBinaryReader reader)
        {
            reader.ReadUInt32();
            reader.ReadByte();
            reader.ReadByte();
            Flags = (HeaderFlags)reader.ReadUInt16();
            DeserializeBody(reader);
        }

        protected abstract void SerializeBody(CustomBinaryWriter writer);

        protected abstract void DeserializeBody(CustomBinaryReader reader);

        public override string ToString()
        {
            return $"{Type} message ({Flags})";
        }
    }
}

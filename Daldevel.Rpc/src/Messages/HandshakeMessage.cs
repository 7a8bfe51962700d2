/*
 * Handshake body: two bytes after the header, the major protocol version and then the role flags,
 * read back in the same order they are written.
 */
using Daldevel.Rpc.Enums;
using Daldevel.Rpc.Serialization;

namespace Daldevel.Rpc.Messages
{
    internal class HandshakeMessage : Message
    {
        public override MessageType Type => MessageType.Handshake;

        public byte VersionMajor { get; set; }

        public RoleFlags RoleFlags { get; set; }

        protected override void SerializeBody(CustomBinaryWriter writer)
        {
            writer.Write(VersionMajor);
            writer.Write((byte)RoleFlags);
        }

        protected override void DeserializeBody(CustomBinaryReader reader)
        {
            VersionMajor = reader.ReadByte();
            RoleFlags = (RoleFlags)reader.ReadByte();
        }
    }
}

/*
 * Announces a list of RPC interfaces to the peer; the body is only the Interface array, written
 * and read through the writer's and reader's array methods. ToString joins that array, so
 * Interfaces has to be set before the message is logged.
 */
using Daldevel.Rpc.Enums;
using Daldevel.Rpc.Serialization;
using Daldevel.Rpc.Structures;

namespace Daldevel.Rpc.Messages
{
    internal class RegisterMessage : Message
    {
        public RegisterMessage()
        {
        }

        public RegisterMessage(Interface[] interfaces)
        {
            Interfaces = interfaces;
        }

        public override MessageType Type => MessageType.Register;

        public Interface[] Interfaces { get; set; }

        protected override void SerializeBody(CustomBinaryWriter writer)
        {
            writer.Write(Interfaces);
        }

        protected override void DeserializeBody(CustomBinaryReader reader)
        {
            Interfaces = reader.ReadArray<Interface>();
        }

        public override string ToString()
        {
            return base.ToString() + ": " + string.Join<Interface>(", ", Interfaces);
        }
    }
}

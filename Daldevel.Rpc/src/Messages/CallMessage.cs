/*
 * A remote procedure call request: the interface and procedure to run, the argument bytes, and a
 * call number. The parameterless constructor leaves every field empty for DeserializeBody to fill;
 * the other constructor stamps a fresh call number.
 */
using System.Threading;
using Daldevel.Rpc.Enums;
using Daldevel.Rpc.Serialization;

namespace Daldevel.Rpc.Messages
{
    internal class CallMessage : Message
    {
        private static int lastCallID;

        public CallMessage()
        {
        }

        public CallMessage(ushort interfaceID, ushort procedureID, byte[] input)
        {
            // The counter is shared by every instance and bumped atomically, so concurrent callers
            // get distinct values; the cast keeps the low 16 bits, so the first call gets 1, the
            // 65536th gets 0, and numbers repeat from there.
            CallID = (ushort)Interlocked.Increment(ref lastCallID);
            InterfaceID = interfaceID;
            ProcedureID = procedureID;
            Input = input;
        }

        public override MessageType Type => MessageType.Call;

        public ushort CallID { get; private set; }

        public ushort InterfaceID { get; private set; }

        public ushort ProcedureID { get; private set; }

        public byte[] Input { get; private set; }

        /// <summary>
        /// Body after the header: call, interface and procedure numbers, the argument byte count,
        /// then the bytes; DeserializeBody reads them back in this order.
        /// </summary>
        protected override void SerializeBody(CustomBinaryWriter writer)
        {
            writer.Write(CallID);
            writer.Write(InterfaceID);
            writer.Write(ProcedureID);
            // Input must be set here, since its length is written ahead of the bytes so the reader
            // knows how many to take.
            writer.Write(Input.Length);
            writer.Write(Input);
        }

        protected override void DeserializeBody(CustomBinaryReader reader)
        {
            CallID = reader.ReadUInt16();
            InterfaceID = reader.ReadUInt16();
            ProcedureID = reader.ReadUInt16();
            Input = reader.ReadBytes(reader.ReadInt32());
        }

        public override string ToString()
        {
            return base.ToString() + $" call {CallID}: {InterfaceID}.{ProcedureID}";
        }
    }
}

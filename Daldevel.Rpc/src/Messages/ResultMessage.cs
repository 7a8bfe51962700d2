/*
 * The reply to a call: it repeats the call, interface and procedure numbers and carries either
 * result bytes or an error. Both constructors mark it as a response. The error constructor sends
 * no output and puts the error code in the flags.
 */
using Daldevel.Rpc.Enums;
using Daldevel.Rpc.Serialization;

namespace Daldevel.Rpc.Messages
{
    internal class ResultMessage : Message
    {
        public ResultMessage()
        {
        }

        /// <summary>
        /// Chains to the byte-array constructor with an empty array, so SerializeBody still has an
        /// Output length to write.
        /// </summary>
        public ResultMessage(ushort callID, ushort interfaceID, ushort procedureID, Error error)
            : this(callID, interfaceID, procedureID, new byte[0])
        {
            // This runs after the chained constructor has set Flags to Response, so the OR keeps
            // that bit; for InvocationFailed (3) the flags become 0x100 | 0x03 | 0x200 = 0x303,
            // and for None they stay at 0x100.
            Flags |= (HeaderFlags)(byte)error | (error != Error.None ? HeaderFlags.Failure : HeaderFlags.None);
        }

        public ResultMessage(ushort callID, ushort interfaceID, ushort procedureID, byte[] output)
        {
            CallID = callID;
            InterfaceID = interfaceID;
            ProcedureID = procedureID;
            Output = output;
            Flags = HeaderFlags.Response;
        }

        public override MessageType Type => MessageType.Result;

        public ushort CallID { get; private set; }

        public ushort InterfaceID { get; private set; }

        public ushort ProcedureID { get; private set; }

        public byte[] Output { get; private set; }

        protected override void SerializeBody(CustomBinaryWriter writer)
        {
            writer.Write(CallID);
            writer.Write(InterfaceID);
            writer.Write(ProcedureID);
            writer.Write(Output.Length);
            writer.Write(Output);
        }

        protected override void DeserializeBody(CustomBinaryReader reader)
        {
            CallID = reader.ReadUInt16();
            InterfaceID = reader.ReadUInt16();
            ProcedureID = reader.ReadUInt16();
            Output = reader.ReadBytes(reader.ReadInt32());
        }

        public override string ToString()
        {
            return base.ToString() + $" call {CallID}: {InterfaceID}.{ProcedureID}";
        }
    }
}

/*
 * Extends BinaryWriter so it can write ISerializable values and arrays (UInt16 count first) and
 * back-patched length prefixes. BeginLengthPrefix records the stream position and writes a zero
 * placeholder of the chosen width. EndLengthPrefix later seeks back, overwrites the placeholder
 * with the byte distance from that position to the current end, and then returns to the end.
 * Prefixes nest as a stack, so each End closes the most recent Begin.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Daldevel.Rpc.Serialization
{
    internal class CustomBinaryWriter : BinaryWriter
    {
        public enum LengthType { Byte, SByte, Short, UShort, Int, UInt, Long, ULong }

        private readonly Stack<Tuple<long, LengthType>> lengthPointers = new Stack<Tuple<long, LengthType>>();

        public CustomBinaryWriter(Stream output)
            : base(output)
        {
        }

        public void Write(ISerializable serializable)
        {
            serializable.Serialize(this);
        }

        public void Write(ISerializable[] serializables)
        {
            // The count is written as a ushort, which is the width ReadArray expects.
            Write((ushort)serializables.Length);

            foreach (var serializable in serializables)
            {
                Write(serializable);
            }
        }

        public void BeginLengthPrefix(LengthType lengthType)
        {
            lengthPointers.Push(new Tuple<long, LengthType>(BaseStream.Position, lengthType));

            WriteLength(0, lengthType);
        }

        public void EndLengthPrefix()
        {
            // Calling End with no open prefix does nothing.
            if (lengthPointers.Count == 0)
            {
                return;
            }

            var currentPosition = BaseStream.Position;
            var (position, lengthType) = lengthPointers.Pop();

            Seek((int)position, SeekOrigin.Begin);
            // The stored length includes the placeholder itself. For example, a UShort prefix
            // begun at position 10, with the stream now at 20, stores 10: the 2 prefix bytes plus
            // 8 payload bytes.
            WriteLength(currentPosition - position, lengthType);
            Seek((int)currentPosition, SeekOrigin.Begin);
        }

        public void EndAllLengthPrefixes()
        {
            while (lengthPointers.Count > 0)
            {
                EndLengthPrefix();
            }
        }

        private void WriteLength(long length, LengthType lengthType)
        {
            // SByte is written as an unsigned byte, exactly like Byte. Long has no case of its own
            // and falls to the default, which writes the full 64-bit value.
            switch (lengthType)
            {
                case LengthType.Byte: Write((byte)length); break;
                case LengthType.SByte: Write((byte)length); break;
                case LengthType.Short: Write((short)length); break;
                case LengthType.UShort: Write((ushort)length); break;
                case LengthType.Int: Write((int)length); break;
                case LengthType.UInt: Write((uint)length); break;
                case LengthType.ULong: Write((ulong)length); break;
                default: Write(length); break;
            }
        }
    }
}

/*
 * Numbers the four RPC message kinds as they appear in the header's type byte, and maps a received
 * kind to a new, empty message object for the body to be deserialized into.
 */
using Daldevel.Rpc.Messages;

namespace Daldevel.Rpc.Enums
{
    internal enum MessageType : byte
    {
        Handshake = 1,
        Register = 2,
        Call = 3,
        Result = 4
    }

    internal static class MessageTypeExtensions
    {
        public static Message CreateInstance(this MessageType type)
        {
            switch (type)
            {
                case MessageType.Handshake: return new HandshakeMessage();
                case MessageType.Register: return new RegisterMessage();
                case MessageType.Call: return new CallMessage();
                case MessageType.Result: return new ResultMessage();
                // Any byte other than 1 to 4, zero included, lands here and yields no message.
                default: return null;
            }
        }
    }
}

/*
 * States an RPC client's connection passes through, from Connecting to Disconnected.
 */
namespace Daldevel.Rpc.Enums
{
    public enum ClientState
    {
        Connecting,
        Handshake,
        Connected,
        Disconnecting,
        Disconnected
    }
}

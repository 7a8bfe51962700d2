/*
 * Gives names to RDP disconnect and failure codes, mixing small reason numbers with larger hex
 * values, so integer codes received from a session can be compared against them after a cast.
 */
namespace Daldevel.NativeSessions.Enums
{
    public enum RDPErrorCodes
    {
        RpcInitiatedDisconnect = 1,

        RpcInitiatedLogoff = 2,

        IdleTimeout = 3,

        DisconnectedByOtherConnection = 5,

        RpcInitiatedDisconnectByUser = 11,

        LogoffByUser = 12,

        ConnectionFailed = 0x00020006,

        ClientTerminated = 0x1BADB002,

        TLSConnectionFailed = 0x00020008,

        GraphicsSubsystemFailed = 0x0000112F
    }
}

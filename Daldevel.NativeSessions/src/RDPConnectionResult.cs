/*
 * Pairs a numeric connection error code with a success flag.
 */
namespace Daldevel.NativeSessions
{
    public struct RDPConnectionResult
    {
        public int ErrorCode { get; set; }

        public bool Succesful { get; set; }
    }
}

/*
 * Parameterless callback with no result, raised when disconnection completes.
 */
namespace Daldevel.NativeSessions
{
    public delegate void OnDisconnectionCompleted();
}

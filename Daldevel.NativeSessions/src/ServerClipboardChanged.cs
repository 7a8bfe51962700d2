/*
 * Callback receiving clipboard text sent by the remote server.
 */
namespace Daldevel.NativeSessions
{
    public delegate void ServerClipboardChanged(string text);
}

/*
 * Callback that selects a cursor by its long id.
 */
namespace Daldevel.NativeSessions
{
    public delegate void OnSetCursor(long id);
}

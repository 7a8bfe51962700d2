/*
 * Parameterless callback with no result, raised for the default cursor.
 */
namespace Daldevel.NativeSessions
{
    public delegate void OnDefaultCursor();
}

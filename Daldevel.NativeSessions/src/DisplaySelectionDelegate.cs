/*
 * Chooses a display index; VNCSession treats negative results as no selection.
 */
namespace Daldevel.NativeSessions
{
    public delegate int DisplaySelectionDelegate(DisplayInfo2 displays, int currentDisplayIndex);
}

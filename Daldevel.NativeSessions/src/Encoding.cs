/*
 * Names VNC framebuffer encodings with their numeric protocol encoding identifiers.
 */
namespace Daldevel.NativeSessions
{
    public enum Encoding
    {
        Raw = 0,
        Hextile = 5,
        ZLib = 6,
        Tight = 7,
        Zrle = 16,
    }
}

/*
 * Declares the VNC encoding enum, which names no values.
 */
namespace Daldevel.Vnc
{
    public enum VncEncoding
    {
    }
}

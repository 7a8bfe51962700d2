/*
 * Declares the VNC authentication type enum, which names no values.
 */
namespace Daldevel.Vnc
{
    public enum VncAuthenticationType
    {
    }
}

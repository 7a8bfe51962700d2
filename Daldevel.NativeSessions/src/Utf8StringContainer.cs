/*
 * Lets a string convert implicitly into a new container, and lets a container pass implicitly as
 * an IntPtr. A null container becomes IntPtr.Zero, so native calls then receive a null pointer.
 */
using System;

namespace Daldevel.NativeSessions
{
    public partial class Utf8StringContainer : IDisposable
    {  
        public static implicit operator IntPtr(Utf8StringContainer container)
        {
            return container == null ? IntPtr.Zero : container.Handle;
        }
        public static implicit operator Utf8StringContainer(string str)
        {
            return new Utf8StringContainer(str);
        }

        public IntPtr Handle { get; protected set; }
    }
}

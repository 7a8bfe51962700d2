using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Daldevel.Graphics
{
    /// <summary>
    /// GtkSharp 3.1.2 imports its native libraries by Windows names such as
    /// "libgdk_pixbuf-2.0-0.dll"; on Linux these are "libgdk_pixbuf-2.0.so.0" (and "libgtk-3-0.dll"
    /// is "libgtk-3.so.0" for the programs that run GTK). Set up once, before any type of this
    /// assembly is used.
    /// </summary>
    internal static class NativeLibraries
    {
#pragma warning disable CA2255 // a library module initializer is the point here
        [ModuleInitializer]
        internal static void Initialize()
        {
            foreach (var name in new[] { "gdk-sharp", "glib-sharp", "gio-sharp", "gtk-sharp" })
                NativeLibrary.SetDllImportResolver(Assembly.Load(name), Resolve);
        }

        private static IntPtr Resolve(string libraryName, Assembly assembly, DllImportSearchPath? searchPath)
        {
            if (!libraryName.EndsWith("-0.dll"))
                return IntPtr.Zero;

            var linuxName = libraryName.Substring(0, libraryName.Length - "-0.dll".Length) + ".so.0";
            return NativeLibrary.TryLoad(linuxName, out var handle) ? handle : IntPtr.Zero;
        }
    }
}

/*
 * Wraps a native VNC/ARD client library behind IVNCSession. The static constructor loads that
 * library with dlopen before any member of the class runs. Connect creates a native context,
 * registers callbacks, adds the session to a static context map and sizes a frame buffer of 4
 * bytes per pixel. StartUpdateProcess then runs UpdateProcess on its own thread, which pumps
 * native events into that buffer until IsRunning turns false or the native side returns an error.
 * Native callbacks are static and look up their session by context pointer, so they do nothing for
 * a context that is not in the map.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Daldevel.Vnc;
using Daldevel.Vnc.Native;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Daldevel.NativeSessions
{
    public class VNCSession : IVNCSession
    {
        /// <summary>
        /// Runs once, before the type is first used, so the library is loaded with these flags
        /// before any member of this class runs. The path is the library file name joined to the
        /// application directory, and the using disposes the path container when the constructor
        /// ends.
        /// </summary>
        static VNCSession()
        {
            using Utf8StringContainer path = new Utf8StringContainer(Path.Combine(FileManager.ApplicationDirectory, NativeLibrary));

            // 0x0001 | 0x0008 gives 0x0009: lazy relocation plus deep binding.
            int flags = RTLD_LAZY | RTLD_DEEPBIND;

            // If the libdl.so.2 imports throw or dlopen returns null, the same load is retried
            // through libc.so.6. A second failure is only logged, and the constructor still
            // completes.
            if (!TryDlopen(dlopen, dlerror, path, flags))
            {
                TryDlopen(dlopen_libc, dlerror_libc, path, flags);
            }
        }

        // See dlfcn.h from GNU LibC for documentation
        private const int RTLD_LAZY = 0x0001; // Relocations are performed at an implementation-dependent time.
        private const int RTLD_DEEPBIND = 0x0008; // Place the lookup scope of the symbols in this shared object ahead of the global scope.

        /// <summary>
        /// We need to call dlopen() with flags |= RTLD_DEEPBIND.
        ///
        /// From man dlopen (https://man7.org/linux/man-pages/man3/dlopen.3.html):
        /// "RTLD_DEEPBIND (since glibc 2.3.4)
        ///
        /// Place the lookup scope of the symbols in this shared object ahead of the global scope. This means that a self-contained object will use its own symbols in preference to global symbols with the same name contained in objects that have already been loaded."
        ///</summary>
        [DllImport("libdl.so.2", ExactSpelling = true, EntryPoint = "dlopen")]
        private static extern IntPtr dlopen(IntPtr filename, int flags);
        [DllImport("libdl.so.2", ExactSpelling = true, EntryPoint = "dlerror")]
        private static extern IntPtr dlerror();

        /// <summary>
        /// The same entry points exported from libc.so.6, used only as the fallback in the static
        /// constructor.
        /// </summary>
        [DllImport("libc.so.6", EntryPoint = "dlopen")]
        private static extern IntPtr dlopen_libc(IntPtr filename, int flags);
        [DllImport("libc.so.6", EntryPoint = "dlerror")]
        private static extern IntPtr dlerror_libc();

        /// <summary>
        /// Delegates handed to native code are kept in these instance fields so they stay reachable
        /// for the garbage collector while the native context may still call them.
        /// </summary>
        private Vnc.Native.NativeVnc.DisplayInfo2Callback displayInfoCallback;
        private Vnc.Native.NativeVnc.RegionUpdatedCallback regionUpdatedCallback;
        private Vnc.Native.NativeVnc.DisplayChangeCallback vncDisplayChangeCallback;
        private Vnc.Native.NativeVnc.ServerClipboardCallback serverClipboardCallback;
        private Vnc.Native.NativeVnc.VerifyCertificateCallback verifyCertificateCallback;

        /// <summary>
        /// Native context handle, IntPtr.Zero until Connect runs; it is also the key for this
        /// session in SessionsByContext.
        /// </summary>
        private IntPtr Context { get; set; }

        /// <summary>
        /// Holds its default value (numberOfDisplays 0, displays null) until the first
        /// OnDisplayInfoCallback stores a layout.
        /// </summary>
        private DisplayInfo2 displayInfo;
        /// <summary>
        /// Set by OnDisplayInfoCallback when the selected display's size differs, then read and
        /// cleared by UpdateProcess, which reallocates the buffer.
        /// </summary>
        private bool resolutionChanged = false;
        /// <summary>
        /// Index into displayInfo.displays of the selected display; -1 means no display is
        /// selected.
        /// </summary>
        private int currentScreenIndex = -1;

        private const byte CONNECTION_MODE_VNC = 1;
        private const byte CONNECTION_MODE_ARD = 2;

        public VNCConfiguration Configuration { get; set; }

        public DesktopSizeChanged DesktopSizeChanged { get; set; }

        private static readonly string NativeLibrary = "libDaldevelVnc.so";

        /// <summary>
        /// Maps native context pointers to sessions so the static callbacks can find their
        /// instance. Access is guarded by locking on the map itself, since it is read from native
        /// callback threads and the update thread.
        /// </summary>
        private static readonly Dictionary<IntPtr, VNCSession> SessionsByContext = new Dictionary<IntPtr, VNCSession>();

        public int Height { get; private set; }

        public bool IsRunning { get; private set; }

        public IMemoryBuffer MemoryBuffer { get; private set; }

        public int Width { get; private set; }

        public RegionUpdated RegionUpdated { get; set; }

        /// <summary>
        /// Optional chooser used by OnDisplayInfoCallback; when it is null, display 0 is taken.
        /// </summary>
        public DisplaySelectionDelegate SelectDisplay { get; set; }

        public ServerClipboardChanged ServerClipboardChanged { get; set; }

        public VerifyCertificate VerifyCertificate { get; set; }

        /// <summary>
        /// Does nothing before Connect has created a context.
        /// </summary>
        public void Cancel()
        {
            if (Context == IntPtr.Zero)
            {
                return;
            }

            NativeVnc.Cancel(Context);
        }

        /// <summary>
        /// Returns 0 on success, or -1 when the native connect reports a negative error.
        /// Configuration must be set beforehand. After success the caller starts receiving frames
        /// with StartUpdateProcess.
        /// </summary>
        public int Connect()
        {
            // The SecureString password is converted to a plain string here for the native call.
            Context = NativeVnc.CreateContext(Configuration.Host, Configuration.Port, Configuration.Username, StringUtils.FromSecureString(Configuration.Password));


            this.regionUpdatedCallback = new Vnc.Native.NativeVnc.RegionUpdatedCallback(RegionUpdatedCallback);
            // This one clipboard delegate is registered under the ARD clipboard setter or the VNC
            // cut-text setter below, depending on the mode.
            this.serverClipboardCallback = new Vnc.Native.NativeVnc.ServerClipboardCallback(ServerClipboardCallback);
            this.verifyCertificateCallback = VerifyCertificateCallback;

            NativeVnc.SetOnRegionUpdated(Context, this.regionUpdatedCallback);
            NativeVnc.SetAuthenticationType(Context, Configuration.AuthenticationType);
            NativeVnc.SetPreferredEncoding(Context, Configuration.Encoding);
            // The proxy is set only when a host name is given; both null and empty skip it.
            if (!string.IsNullOrEmpty(Configuration.ProxyHostName))
            {
                NativeVnc.SetProxyHostname(Context, Configuration.ProxyHostName);
            }

            // Extra code for ARD.
            if (Configuration.IsAppleRemoteDesktop)
            {
                // ARD mode also sets quality and the session request type, and it receives display
                // lists through OnDisplayInfoCallback rather than the plain size-change callback.
                this.displayInfoCallback = new Vnc.Native.NativeVnc.DisplayInfo2Callback(OnDisplayInfoCallback);
                NativeVnc.SetConnectionMode(Context, VncConnectionMode.CONNECTION_MODE_ARD);
                NativeVnc.SetQualityMode(Context, Configuration.Quality);
                NativeVnc.SetOnDisplayInfo(Context, this.displayInfoCallback);
                NativeVnc.SetOnServerClipboard(Context, this.serverClipboardCallback);
                NativeVnc.SetSessionSelectRequestType(Context, (uint)Configuration.SessionSelectRequestType);
                
            }
            // Extra code for VNC.
            else
            {
                // Plain VNC reacts to size changes through VncDisplayChangeCallback and is the
                // only mode that registers certificate verification.
                this.vncDisplayChangeCallback = new Vnc.Native.NativeVnc.DisplayChangeCallback(VncDisplayChangeCallback);
                NativeVnc.SetConnectionMode(Context, VncConnectionMode.CONNECTION_MODE_VNC);
                NativeVnc.SetOnVncDisplayChange(Context, this.vncDisplayChangeCallback);
                NativeVnc.SetOnServerCutText(Context, this.serverClipboardCallback);
                NativeVnc.SetOnVerifyCertificate(Context, this.verifyCertificateCallback);
            }

            // Register the session after all other callbacks are configured to prevent issues in
            //  - OnDisplayInfoCallback()
            //  - ServerClipboardCallback()
            // where these methods will not be called because the session is not yet registered
            lock (SessionsByContext)
            {
                // Dictionary.Add throws if this context pointer is already registered.
                SessionsByContext.Add(Context, this);
            }

            int error = NativeVnc.Connect(Context);
            // On a negative result the session is unregistered before the native disconnect, so
            // any later callback for this context finds no session, and no buffer is allocated.
            if (error < 0)
            {
                lock (SessionsByContext)
                {
                    SessionsByContext.Remove(Context);
                }
                NativeVnc.Disconnect(Context);
                return -1;
            }

            Width = (int)NativeVnc.GetServerWidth(Context);
            Height = (int)NativeVnc.GetServerHeight(Context);
            // Four bytes per pixel: a 1920x1080 desktop needs 1920 * 1080 * 4 = 8,294,400 bytes.
            MemoryBuffer = UnmanagedMemoryBuffer.NewInstance(Width * Height * 4);
            return 0;
        }

        /// <summary>
        /// Clears the three event handlers first, even when not running, so no further region, size
        /// or clipboard events reach the caller.
        /// </summary>
        public void Disconnect()
        {
            this.RegionUpdated = null;
            this.DesktopSizeChanged = null;
            this.ServerClipboardChanged = null;

            if (!IsRunning)
            {
                return;
            }

            // The update thread re-checks IsRunning only after WaitForSingleObject returns, then
            // leaves its loop and does the native cleanup; this method never frees the context
            // itself.
            IsRunning = false;

            if (Context == IntPtr.Zero)
            {
                return;
            }

            // Sends one more framebuffer update request. Unregistering, disconnecting and
            // disposing the buffer all happen on the update thread, not here.
            NativeVnc.RequestFramebufferUpdate(Context, false);
        }

        /// <summary>
        /// Must follow a successful Connect, because the thread receives the current Context and
        /// exits at once if no session is registered under it. IsRunning is set before the thread
        /// starts, so the loop condition is already true.
        /// </summary>
        public void StartUpdateProcess()
        {
            IsRunning = true;
            new Thread(new ParameterizedThreadStart(UpdateProcess))
            {
                Priority = ThreadPriority.Highest
            }.Start(Context);
        }

        /// <summary>
        /// Null text is ignored; the length passed is text.Length, a count of UTF-16 chars.
        /// </summary>
        public void SendClipboard(string text)
        {
            if (text == null)
            {
                return;
            }

            NativeVnc.SendClipboard(Context, text, text.Length);
        }

        /// <summary>
        /// View-only sessions drop every key event.
        /// </summary>
        public void SendKeyboardInput(uint keysym, bool down)
        {
            if (Configuration.ViewOnly)
            {
                return;
            }

            NativeVnc.SendKeyboardInput(Context, 0, keysym, down);
        }

        /// <summary>
        /// View-only sessions drop mouse events. The casts keep only the low 8 bits of mask and
        /// wrap coordinates into 0..65535, so x = 70000 becomes 4464.
        /// </summary>
        public void SendMouseInput(int mask, int x, int y)
        {
            if (Configuration.ViewOnly)
            {
                return;
            }

            NativeVnc.SendMouseInput(Context, (byte)mask, (ushort)x, (ushort)y);
        }

        /// <summary>
        /// Called with a new display list in ARD mode. The chooser receives the list and the
        /// current index. A result of -1 or less clears the selection and returns 0. Otherwise the
        /// chosen display's displayId is returned to native code, and a resize is flagged when its
        /// size differs from the previous selection. Example: display 0 at 1920x1080 is current and
        /// the chooser returns 1 at 2560x1440, so resolutionChanged becomes true.
        /// </summary>
        private static uint OnDisplayInfoCallback(IntPtr context, IntPtr updateRect, IntPtr displayInfo2)
        {
            VNCSession session = FindSession(context);
            if (session == null)
            {
                return 0;
            }
            // Copies the native struct, including all 25 display slots, into a managed value that
            // outlives the callback.
            DisplayInfo2 displayInfo = (DisplayInfo2)Marshal.PtrToStructure(displayInfo2, typeof(DisplayInfo2));
            int selectedDisplayIndex = session.SelectDisplay?.Invoke(displayInfo, session.currentScreenIndex) ?? 0;
            if (selectedDisplayIndex > -1)
            {
                // With no previous display info or selection the old size counts as 0x0, so the
                // first selection always flags a resolution change.
                int oldScreenWidth = session.displayInfo.numberOfDisplays == 0 || session.currentScreenIndex < 0 ? 0 : session.displayInfo.displays[session.currentScreenIndex].Width;
                int oldScreenHeight = session.displayInfo.numberOfDisplays == 0 || session.currentScreenIndex < 0 ? 0 : session.displayInfo.displays[session.currentScreenIndex].Height;
                // The chooser must return an index inside the displays array, because it is used
                // here without a range check.
                Display2 selectedDisplay = displayInfo.displays[selectedDisplayIndex];
                if (oldScreenWidth != selectedDisplay.Width || oldScreenHeight != selectedDisplay.Height)
                {
                    session.resolutionChanged = true;
                }
            }

            // Both values are stored even when nothing is selected; a -1 index makes the next
            // selection compare against 0x0 again.
            session.displayInfo = displayInfo;
            session.currentScreenIndex = selectedDisplayIndex;
            return selectedDisplayIndex <= -1 ? 0 : displayInfo.displays[selectedDisplayIndex].displayId;
        }

        /// <summary>
        /// Forwards a dirty rectangle to RegionUpdated; it is dropped when the context is unknown
        /// or no handler is set.
        /// </summary>
        private static void RegionUpdatedCallback(IntPtr context, int x, int y, int width, int height)
        {
            VNCSession session = FindSession(context);
            if (session == null)
            {
                return;
            }
            session.RegionUpdated?.Invoke(x, y, width, height);
        }

        /// <summary>
        /// Handles both ARD clipboard and VNC cut-text events. The text is read up to its
        /// terminator, then cut to at most length characters: "hello world" with length 5 gives
        /// "hello". A disabled clipboard, a null string or any exception ends the callback without
        /// notifying anyone.
        /// </summary>
        private static void ServerClipboardCallback(IntPtr context, IntPtr ptr, int length)
        {
            VNCSession session = FindSession(context);
            if (session == null)
            {
                return;
            }
            if (session.Configuration.DisableClipboard)
            {
                return;
            }

            try
            {
                string serverCutText = Marshal.PtrToStringAuto(ptr);
                if (serverCutText == null)
                {
                    return;
                }

                string text = serverCutText.Substring(0, serverCutText.Length > length ? length : serverCutText.Length);
                session.ServerClipboardChanged?.Invoke(text);
            }
            catch (Exception)
            {

            }
            return;

        }

        /// <summary>
        /// Returns the handler's verdict, or -1 when the context is unknown or no VerifyCertificate
        /// handler is set.
        /// </summary>
        private static int VerifyCertificateCallback(IntPtr context, IntPtr data, int size)
        {
            VNCSession session = FindSession(context);
            if (session == null)
            {
                return -1;
            }

            return session.VerifyCertificate?.Invoke(data, size) ?? -1;
        }

        /// <summary>
        /// VNC-mode resize: rereads the server size immediately on the calling thread, swaps in a
        /// new buffer of Width * Height * 4 bytes, and raises DesktopSizeChanged. ARD resizes go
        /// through resolutionChanged instead.
        /// </summary>
        private static void VncDisplayChangeCallback(IntPtr context, IntPtr updateRect)
        {
            VNCSession session = FindSession(context);
            if (session == null)
            {
                return;
            }
            session.Width = (int)NativeVnc.GetServerWidth(session.Context);
            session.Height = (int)NativeVnc.GetServerHeight(session.Context);
            session.MemoryBuffer = UnmanagedMemoryBuffer.NewInstance(session.Width * session.Height * 4);

            session.DesktopSizeChanged?.Invoke(session.Width, session.Height);
        }

        /// <summary>
        /// Points native drawing at the current buffer. UpdateProcess calls it under the buffer
        /// lock on every pass, because a resize can replace MemoryBuffer between passes.
        /// </summary>
        private void SetDisplayBuffer()
        {
            NativeVnc.SetDisplayBuffer(Context, MemoryBuffer.Handle);
        }

        /// <summary>
        /// Returns null for a context that was never registered, was removed after a failed
        /// Connect, or was removed when UpdateProcess ended.
        /// </summary>
        private static VNCSession FindSession(IntPtr context)
        {
            lock (SessionsByContext)
            {
                return SessionsByContext.TryGetValue(context, out VNCSession session) ? session : null;
            }
        }

        /// <summary>
        /// Runs on the thread started by StartUpdateProcess. Each pass waits on the native context,
        /// then processes native events while holding the buffer's Lock, so code taking the same
        /// lock never overlaps native writes. A negative result, or IsRunning turning false, ends
        /// the loop.
        /// </summary>
        private void UpdateProcess(object param)
        {
            IntPtr context = (IntPtr)param;
            VNCSession session = FindSession(context);
            if (session == null)
            {
                return;
            }

            while (session.IsRunning)
            {
                NativeVnc.WaitForSingleObject(session.Context);

                int value;
                lock (session.MemoryBuffer.Lock)
                {
                    session.SetDisplayBuffer();
                    value = NativeVnc.CheckEventHandles(session.Context);
                }

                // A negative result skips the resize check and goes straight to cleanup.
                if (value < 0)
                {
                    break;
                }

                // Resizes flagged by OnDisplayInfoCallback are applied here, outside the lock. The
                // next pass then hands the new buffer to native code through SetDisplayBuffer.
                if (session.resolutionChanged)
                {
                    session.resolutionChanged = false;
                    session.Width = (int)NativeVnc.GetServerWidth(session.Context);
                    session.Height = (int)NativeVnc.GetServerHeight(session.Context);
                    session.MemoryBuffer = UnmanagedMemoryBuffer.NewInstance(session.Width * session.Height * 4);

                    session.DesktopSizeChanged?.Invoke(session.Width, session.Height);
                }
            }

            // Make sure the session removed since we are not initializing in the NativeObject either.
            lock (SessionsByContext)
            {
                if (SessionsByContext.ContainsKey(Context))
                {
                    SessionsByContext.Remove(Context);
                }
            }

            // Errors from the native disconnect are ignored, so the buffer is still disposed
            // afterwards.
            try
            {
                NativeVnc.Disconnect(session.Context);
            }
            catch
            {
            }

            // The buffer is disposed last, after the native side has been disconnected.
            session.MemoryBuffer?.Dispose();
        }

        /// <summary>
        /// Returns true only when dlopen yields a non-null handle. An exception thrown from the
        /// import, such as a missing library or entry point, is logged and gives false, and so does
        /// a null handle. Either way the caller can then try the next library.
        /// </summary>
        private static bool TryDlopen(
            Func<IntPtr, int, IntPtr> fnDlopen,
            Func<IntPtr> fnDlerror,
            Utf8StringContainer path,
            int flags)
        {
            IntPtr ptr = IntPtr.Zero;

            try
            {
                // Clear previous errors by calling dlerror().
                fnDlerror();
                // path converts implicitly to its Handle pointer for the native call.
                ptr = fnDlopen(path, flags);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return false;
            }

            if (ptr == IntPtr.Zero)
            {
                // dlerror is read right after the failed dlopen, so the message belongs to this
                // attempt.
                string error = fnDlerror().FromCString();
                LogManager.LogSilentError($"dlerror: {error}");
                return false;
            }

            return true;
        }
    }
}

// Stands in for the maker's native VNC client library behind Daldevel.Vnc.Native.NativeVnc,
// compiled into 004 beside 003's VNCSession. It simulates the server: Connect checks the account
// against the environment variable VNC_STANDIN_ACCOUNT ("user:password", or just "password" for
// classic VNC authentication); the event pump draws the desktop into the display buffer, draws
// what keys and clicks do, echoes the clipboard and, on the F11 key, resizes the desktop (VNC:
// the display-change callback; ARD: the display-info callback with the new display).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Daldevel.NativeSessions;

namespace Daldevel.Vnc
{
    public static class VncConnectionMode
    {
        public const byte CONNECTION_MODE_VNC = 1;
        public const byte CONNECTION_MODE_ARD = 2;
    }
}

namespace Daldevel.Vnc.Native
{
    public static class NativeVnc
    {
        private const uint KeyF11 = 0xFFC8;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RegionUpdatedCallback(IntPtr context, int x, int y, int width, int height);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void ServerClipboardCallback(IntPtr context, IntPtr text, int length);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate uint DisplayInfo2Callback(IntPtr context, IntPtr updateRect, IntPtr displayInfo2);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DisplayChangeCallback(IntPtr context, IntPtr updateRect);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int VerifyCertificateCallback(IntPtr context, IntPtr data, int size);

        private class Context
        {
            public readonly Queue<Action> Pending = new Queue<Action>();
            public string Host, Username, Password, ProxyHostname;
            public int Port, Width = 1024, Height = 768, TextX = 4, TextY = 4;
            public byte Mode = VncConnectionMode.CONNECTION_MODE_VNC;
            public bool Connected, Ended, Repaint;
            public uint Quality, SessionSelectRequestType, DisplayId = 1;
            public VncAuthenticationType AuthenticationType;
            public VncEncoding Encoding;
            public IntPtr Buffer;
            public RegionUpdatedCallback Region;
            public ServerClipboardCallback ServerCutText, ServerClipboard;
            public DisplayInfo2Callback DisplayInfo;
            public DisplayChangeCallback DisplayChange;
            public VerifyCertificateCallback Verify;
        }

        private static readonly Dictionary<IntPtr, Context> Contexts = new Dictionary<IntPtr, Context>();
        private static int lastContext;

        private static Context Get(IntPtr context)
        {
            lock (Contexts)
            {
                return Contexts.TryGetValue(context, out var c) ? c : null;
            }
        }

        private static void Post(IntPtr context, Action action)
        {
            var c = Get(context);
            if (c == null)
            {
                return;
            }

            lock (c)
            {
                c.Pending.Enqueue(action);
                Monitor.PulseAll(c);
            }
        }

        public static IntPtr CreateContext(string host, int port, string username, string password)
        {
            var context = (IntPtr)Interlocked.Increment(ref lastContext);
            lock (Contexts)
            {
                Contexts[context] = new Context { Host = host, Port = port, Username = username, Password = password };
            }
            return context;
        }

        public static void SetAuthenticationType(IntPtr context, VncAuthenticationType type) => Get(context).AuthenticationType = type;
        public static void SetPreferredEncoding(IntPtr context, VncEncoding encoding) => Get(context).Encoding = encoding;
        public static void SetProxyHostname(IntPtr context, string hostname) => Get(context).ProxyHostname = hostname;
        public static void SetConnectionMode(IntPtr context, byte mode) => Get(context).Mode = mode;
        public static void SetQualityMode(IntPtr context, uint quality) => Get(context).Quality = quality;
        public static void SetSessionSelectRequestType(IntPtr context, uint type) => Get(context).SessionSelectRequestType = type;
        public static void SetOnRegionUpdated(IntPtr context, RegionUpdatedCallback callback) => Get(context).Region = callback;
        public static void SetOnServerCutText(IntPtr context, ServerClipboardCallback callback) => Get(context).ServerCutText = callback;
        public static void SetOnServerClipboard(IntPtr context, ServerClipboardCallback callback) => Get(context).ServerClipboard = callback;
        public static void SetOnDisplayInfo(IntPtr context, DisplayInfo2Callback callback) => Get(context).DisplayInfo = callback;
        public static void SetOnVncDisplayChange(IntPtr context, DisplayChangeCallback callback) => Get(context).DisplayChange = callback;
        public static void SetOnVerifyCertificate(IntPtr context, VerifyCertificateCallback callback) => Get(context).Verify = callback;

        public static void SetDisplayBuffer(IntPtr context, IntPtr buffer)
        {
            var c = Get(context);
            if (c == null)
            {
                return;
            }

            c.Buffer = buffer;
            if (c.Repaint && c.Connected && buffer != IntPtr.Zero)
            {
                c.Repaint = false;
                Post(context, () => Draw(context, c, 0, 0, c.Width, c.Height, 0xFF204060u));
            }
        }

        /// <summary>
        /// 0 when the account matches VNC_STANDIN_ACCOUNT, -1 otherwise (or for an empty host).
        /// </summary>
        public static int Connect(IntPtr context)
        {
            var c = Get(context);
            if (c == null || string.IsNullOrEmpty(c.Host))
            {
                return -1;
            }

            string account = Environment.GetEnvironmentVariable("VNC_STANDIN_ACCOUNT") ?? string.Empty;
            int colon = account.IndexOf(':');
            // A password-only account is compared here in full, while classic VNC authentication
            // under the RFB standard keys on the first eight characters only, so a real server
            // would also accept a longer password sharing those eight.
            bool accepted = colon < 0
                ? account.Length > 0 && account == c.Password
                : account.Substring(0, colon) == (c.Username ?? string.Empty) && account.Substring(colon + 1) == c.Password;
            if (!accepted)
            {
                return -1;
            }

            if (c.Mode == VncConnectionMode.CONNECTION_MODE_ARD)
            {
                SendDisplayInfo(context, c);
            }

            c.Connected = true;
            c.Repaint = true;
            return 0;
        }

        public static uint GetServerWidth(IntPtr context) => (uint)(Get(context)?.Width ?? 0);

        public static uint GetServerHeight(IntPtr context) => (uint)(Get(context)?.Height ?? 0);

        /// <summary>
        /// Blocks until the simulated server has something for CheckEventHandles (or the desktop
        /// waits to be painted into a new display buffer).
        /// </summary>
        public static void WaitForSingleObject(IntPtr context)
        {
            var c = Get(context);
            if (c == null)
            {
                return;
            }

            lock (c)
            {
                while (c.Pending.Count == 0 && !c.Ended && !c.Repaint)
                {
                    Monitor.Wait(c, 1000);
                }
            }
        }

        /// <summary>
        /// Runs what the server sent; -1 once the session has ended.
        /// </summary>
        public static int CheckEventHandles(IntPtr context)
        {
            var c = Get(context);
            if (c == null)
            {
                return -1;
            }

            while (true)
            {
                Action action;
                lock (c)
                {
                    if (c.Pending.Count == 0)
                    {
                        return c.Ended ? -1 : 0;
                    }
                    action = c.Pending.Dequeue();
                }
                action();
            }
        }

        public static void RequestFramebufferUpdate(IntPtr context, bool incremental)
        {
            var c = Get(context);
            if (c != null && c.Connected && !incremental)
            {
                Post(context, () => c.Region?.Invoke(context, 0, 0, c.Width, c.Height));
            }
        }

        /// <summary>
        /// A key press draws a block where the next character goes; F11 switches the desktop
        /// between 1024x768 and 1280x800.
        /// </summary>
        public static void SendKeyboardInput(IntPtr context, int flags, uint keysym, bool down)
        {
            var c = Get(context);
            if (c == null || !c.Connected || !down)
            {
                return;
            }

            if (keysym == KeyF11)
            {
                Post(context, () => Resize(context, c, c.Width == 1024 ? 1280 : 1024, c.Width == 1024 ? 800 : 768));
                return;
            }

            Post(context, () =>
            {
                Draw(context, c, c.TextX, c.TextY, 8, 16, 0xFFFFFFFFu);
                c.TextX += 10;
                if (c.TextX + 8 > c.Width)
                {
                    c.TextX = 4;
                    c.TextY = c.TextY + 18 + 16 > c.Height ? 4 : c.TextY + 18;
                }
            });
        }

        /// <summary>
        /// A click (button 1 down) draws a white 3x3 square where it lands.
        /// </summary>
        public static void SendMouseInput(IntPtr context, byte mask, ushort x, ushort y)
        {
            var c = Get(context);
            if (c != null && c.Connected && (mask & 1) != 0)
            {
                Post(context, () => Draw(context, c, Math.Max(0, x - 1), Math.Max(0, y - 1), 3, 3, 0xFFFFFFFFu));
            }
        }

        /// <summary>
        /// The server takes the text and sends it back as its own clipboard.
        /// </summary>
        public static void SendClipboard(IntPtr context, string text, int length)
        {
            var c = Get(context);
            if (c == null || !c.Connected || text == null)
            {
                return;
            }

            Post(context, () =>
            {
                IntPtr copy = Marshal.StringToHGlobalAuto(text);
                try
                {
                    (c.ServerClipboard ?? c.ServerCutText)?.Invoke(context, copy, length);
                }
                finally
                {
                    Marshal.FreeHGlobal(copy);
                }
            });
        }

        public static void Cancel(IntPtr context)
        {
            End(context);
        }

        public static void Disconnect(IntPtr context)
        {
            End(context);
            lock (Contexts)
            {
                Contexts.Remove(context);
            }
        }

        private static void End(IntPtr context)
        {
            var c = Get(context);
            if (c == null)
            {
                return;
            }

            lock (c)
            {
                c.Connected = false;
                c.Ended = true;
                Monitor.PulseAll(c);
            }
        }

        private static void Draw(IntPtr context, Context c, int x, int y, int width, int height, uint pixel)
        {
            if (c.Buffer != IntPtr.Zero)
            {
                width = Math.Min(width, c.Width - x);
                height = Math.Min(height, c.Height - y);
                for (int row = y; row < y + height; row++)
                {
                    for (int column = x; column < x + width; column++)
                    {
                        Marshal.WriteInt32(c.Buffer, (row * c.Width + column) * 4, unchecked((int)pixel));
                    }
                }
            }

            c.Region?.Invoke(context, x, y, width, height);
        }

        private static void Resize(IntPtr context, Context c, int width, int height)
        {
            c.Width = width;
            c.Height = height;
            c.TextX = c.TextY = 4;
            if (c.Mode == VncConnectionMode.CONNECTION_MODE_ARD)
            {
                SendDisplayInfo(context, c);
            }
            else
            {
                c.DisplayChange?.Invoke(context, IntPtr.Zero);
            }

            c.Buffer = IntPtr.Zero;
            c.Repaint = true;
        }

        /// <summary>
        /// ARD: describes the one display of the simulated Mac and lets the client pick it.
        /// </summary>
        private static void SendDisplayInfo(IntPtr context, Context c)
        {
            if (c.DisplayInfo == null)
            {
                return;
            }

            var info = new DisplayInfo2
            {
                version = 2,
                globalDisplayWidth = (ushort)c.Width,
                globalDisplayHeight = (ushort)c.Height,
                globalBackingWidth = (ushort)c.Width,
                globalBackingHeight = (ushort)c.Height,
                displayId = (int)c.DisplayId,
                numberOfDisplays = 1,
                displays = new Display2[25]
            };
            for (int i = 0; i < info.displays.Length; i++)
            {
                info.displays[i].pixelFormat.padding = new byte[3];
            }
            info.displays[0] = new Display2
            {
                backingScaleFactor = 1,
                displayScaleFactor = 1,
                displayId = c.DisplayId,
                displayRight = (short)c.Width,
                displayBottom = (short)c.Height,
                backingRight = (short)c.Width,
                backingBottom = (short)c.Height,
                displayFlags = 1,
                pixelFormat = new PixelFormat { bitsPerPixel = 32, depth = 24, trueColor = 1, redMax = 255, greenMax = 255, blueMax = 255, redShift = 16, greenShift = 8, blueShift = 0, padding = new byte[3] }
            };

            IntPtr pointer = Marshal.AllocHGlobal(Marshal.SizeOf<DisplayInfo2>());
            try
            {
                Marshal.StructureToPtr(info, pointer, false);
                c.DisplayInfo(context, IntPtr.Zero, pointer);
            }
            finally
            {
                Marshal.DestroyStructure<DisplayInfo2>(pointer);
                Marshal.FreeHGlobal(pointer);
            }
        }
    }
}

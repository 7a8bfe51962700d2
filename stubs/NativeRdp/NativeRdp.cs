// Stands in for the maker's native RDP client library behind Daldevel.Rdp.Native.NativeRdp. It
// simulates the server end: Connect checks the credentials against the account set in the
// environment variable RDP_STANDIN_ACCOUNT ("user:password"), asking through the authentication
// callback when they are missing; the event pump draws the desktop, sends cursors, echoes the
// clipboard, resizes on a monitor layout and draws what keys and clicks do.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Daldevel.Rdp.Native
{
    public static class NativeRdp
    {
        public const int GLYPH_SUPPORT_FULL = 2;

        private const int ConnectFailed = 0x20006, TlsConnectFailed = 0x20008, ConnectCancelled = 0x2000B, LogonFailure = 0x20014, GraphicsFailed = 0x112F;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RegionUpdatedCallback(IntPtr instance, int x, int y, int width, int height);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool AuthenticateCallback(IntPtr instance, IntPtr username, int cchUsername, IntPtr password, int cchPassword, IntPtr domain, int cchDomain, int reason);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate IntPtr DesktopSizeChangedCallback(IntPtr instance, int width, int height);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool VerifyX509CertificateCallback(IntPtr instance, IntPtr data, nuint length, IntPtr hostname, short port, uint flags);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void NewCursorCallback(IntPtr instance, IntPtr id, IntPtr data, uint x, uint y, uint w, uint h, uint hotX, uint hotY);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate IntPtr FreeCursorCallback(IntPtr instance, IntPtr id);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void SetCursorCallback(IntPtr instance, IntPtr id);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DefaultCursorCallback(IntPtr instance);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void ClipboardUpdateCallback(IntPtr instance, IntPtr buffer, int length);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void ErrorCallback(IntPtr instance, int code);

        private class Session
        {
            public readonly Queue<Action> Pending = new Queue<Action>();
            public string Host, Username, Password, Domain;
            public int Width, Height, Port, LastError, TextX = 4;
            public bool Tls, Nla, Rdp, DisplayControl, Clipboard, Connected, Ended;
            public IntPtr Buffer, Cursor;
            public RegionUpdatedCallback Region;
            public AuthenticateCallback Authenticate;
            public DesktopSizeChangedCallback SizeChanged;
            public VerifyX509CertificateCallback Verify;
            public NewCursorCallback NewCursor;
            public FreeCursorCallback FreeCursor;
            public SetCursorCallback SetCursor;
            public DefaultCursorCallback DefaultCursor;
            public ClipboardUpdateCallback ClipboardUpdate;
            public ErrorCallback Error;
        }

        private static readonly Dictionary<IntPtr, Session> Sessions = new Dictionary<IntPtr, Session>();
        private static int lastInstance;

        private static Session Get(IntPtr instance)
        {
            lock (Sessions)
                return Sessions.TryGetValue(instance, out var s) ? s : null;
        }

        private static void Post(IntPtr instance, Action action)
        {
            var s = Get(instance);
            if (s == null)
                return;
            lock (s)
            {
                s.Pending.Enqueue(action);
                Monitor.PulseAll(s);
            }
        }

        public static IntPtr CreateInstance()
        {
            var instance = new IntPtr(Interlocked.Increment(ref lastInstance));
            lock (Sessions)
                Sessions[instance] = new Session();
            return instance;
        }

        public static void FreeInstance(IntPtr instance)
        {
            var s = Get(instance);
            lock (Sessions)
                Sessions.Remove(instance);
            if (s != null && s.Cursor != IntPtr.Zero)
                Marshal.FreeHGlobal(s.Cursor);
        }

        public static bool Connect(IntPtr instance)
        {
            var s = Get(instance);
            if (string.IsNullOrEmpty(s.Host) || !(s.Tls || s.Nla || s.Rdp))
                return Fail(s, ConnectFailed);

            if (s.Tls || s.Nla)
            {
                // The bytes handed to the verify callback are only the text "CN=" plus the host,
                // with flags always 0, whereas a real TLS handshake presents the server's X.509
                // certificate, so a callback that parses the data as a certificate will not find
                // one here.
                byte[] certificate = Encoding.UTF8.GetBytes("CN=" + s.Host);
                IntPtr data = Marshal.AllocHGlobal(certificate.Length);
                IntPtr hostname = Marshal.StringToCoTaskMemUTF8(s.Host);
                Marshal.Copy(certificate, 0, data, certificate.Length);
                bool trusted = s.Verify != null && s.Verify(instance, data, (nuint)certificate.Length, hostname, (short)s.Port, 0);
                Marshal.FreeHGlobal(data);
                Marshal.FreeCoTaskMem(hostname);
                if (!trusted)
                    return Fail(s, TlsConnectFailed);
            }

            if (string.IsNullOrEmpty(s.Username) || string.IsNullOrEmpty(s.Password))
            {
                const int cch = 256;
                IntPtr[] fields = { Marshal.AllocHGlobal(cch), Marshal.AllocHGlobal(cch), Marshal.AllocHGlobal(cch) };
                string[] values = { s.Username, s.Password, s.Domain };
                for (int i = 0; i < 3; i++)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes((values[i] ?? string.Empty) + "\0");
                    Marshal.Copy(bytes, 0, fields[i], Math.Min(bytes.Length, cch));
                }
                bool answered = s.Authenticate != null && s.Authenticate(instance, fields[0], cch, fields[1], cch, fields[2], cch, 0);
                s.Username = Marshal.PtrToStringUTF8(fields[0]);
                s.Password = Marshal.PtrToStringUTF8(fields[1]);
                s.Domain = Marshal.PtrToStringUTF8(fields[2]);
                foreach (IntPtr field in fields)
                    Marshal.FreeHGlobal(field);
                if (!answered)
                    return Fail(s, ConnectCancelled);
            }

            string account = Environment.GetEnvironmentVariable("RDP_STANDIN_ACCOUNT");
            if (account == null || account != s.Username + ":" + s.Password)
                return Fail(s, LogonFailure);

            s.Connected = true;
            Post(instance, () => { Paint(s, 0, 0, s.Width, s.Height, 0); Report(instance, s, 0, 0, s.Width, s.Height); });
            Post(instance, () => ChangeCursor(instance, s));
            return true;
        }

        private static bool Fail(Session s, int code)
        {
            s.LastError = code;
            return false;
        }

        public static void Disconnect(IntPtr instance)
        {
            var s = Get(instance);
            if (s == null)
                return;
            lock (s)
            {
                s.Ended = true;
                Monitor.PulseAll(s);
            }
        }

        public static int GetLastError(IntPtr instance) => Get(instance)?.LastError ?? 0;

        public static void WaitForSingleObject(IntPtr instance)
        {
            var s = Get(instance);
            if (s == null)
                return;
            lock (s)
            {
                if (s.Pending.Count == 0 && !s.Ended)
                    Monitor.Wait(s, 100);
            }
        }

        public static bool CheckEventHandles(IntPtr instance, IntPtr frameBuffer)
        {
            var s = Get(instance);
            if (s == null || !s.Connected)
                return false;
            s.Buffer = frameBuffer;
            while (true)
            {
                Action next;
                lock (s)
                {
                    if (s.Ended || s.Pending.Count == 0)
                        return !s.Ended;
                    next = s.Pending.Dequeue();
                }
                next();
            }
        }

        private static unsafe void Paint(Session s, int x, int y, int w, int h, uint color)
        {
            uint* pixels = (uint*)s.Buffer;
            for (int row = Math.Max(y, 0); row < Math.Min(y + h, s.Height); row++)
                for (int col = Math.Max(x, 0); col < Math.Min(x + w, s.Width); col++)
                    pixels[row * s.Width + col] = color != 0 ? color : 0xFF000000u | (uint)(col * 255 / s.Width) << 16 | (uint)(row * 255 / s.Height) << 8 | 0x40;
        }

        private static void Report(IntPtr instance, Session s, int x, int y, int w, int h) => s.Region?.Invoke(instance, x, y, w, h);

        private static void ChangeCursor(IntPtr instance, Session s)
        {
            const int size = 32;
            IntPtr data = Marshal.AllocHGlobal(size * size * 4);
            for (int i = 0; i < size * size; i++)
                Marshal.WriteInt32(data, i * 4, i % size <= i / size ? unchecked((int)0xFF000000) : 0);
            s.NewCursor?.Invoke(instance, data, data, 0, 0, size, size, 0, 0);
            s.SetCursor?.Invoke(instance, data);
            if (s.Cursor != IntPtr.Zero)
            {
                s.FreeCursor?.Invoke(instance, s.Cursor);
                Marshal.FreeHGlobal(s.Cursor);
            }
            s.Cursor = data;
        }

        private static void Typed(IntPtr instance, int code)
        {
            Post(instance, () =>
            {
                var s = Get(instance);
                Paint(s, s.TextX, 4, 8, 16, 0xFF000000u | ((uint)code * 0x9E3779B1u & 0xFFFFFF));
                Report(instance, s, s.TextX, 4, 8, 16);
                s.TextX = (s.TextX + 10) % Math.Max(s.Width - 8, 1);
            });
        }

        private static void Pointer(IntPtr instance, int x, int y, bool pressed)
        {
            if (!pressed)
                return;
            Post(instance, () =>
            {
                var s = Get(instance);
                Paint(s, x - 4, y - 4, 9, 9, 0xFFFFFFFF);
                Report(instance, s, x - 4, y - 4, 9, 9);
                ChangeCursor(instance, s);
            });
        }

        public static void SetGlyphCache(IntPtr instance, int level) { }
        public static void SetRelaxOrderChecks(IntPtr instance, bool relax) { }
        public static void SetOnError(IntPtr instance, ErrorCallback callback) => Get(instance).Error = callback;
        public static void SetInitialBuffer(IntPtr instance, IntPtr buffer) => Get(instance).Buffer = buffer;
        public static void SetPaths(IntPtr instance, string documentsDirectory) { }
        public static void SetConsoleMode(IntPtr instance, bool console, bool restrictedAdmin) { }
        public static void SetDynamicResolutionUpdate(IntPtr instance, bool enabled) { }
        public static void SetSupportDisplayControl(IntPtr instance, bool enabled) => Get(instance).DisplayControl = enabled;
        public static void SetSmartSizing(IntPtr instance, bool enabled) { }
        public static void SetPerformanceFlags(IntPtr instance, bool disableWallpaper, bool allowFontSmoothing, bool allowDesktopComposition, bool enableBitmapCache, bool disableFullWindowDrag, bool disableMenuAnims, bool disableThemes) { }
        public static void SetRedirectClipboard(IntPtr instance, bool enabled) => Get(instance).Clipboard = enabled;
        public static void SetRedirectSmartCards(IntPtr instance, bool enabled) { }
        public static void SetAlternateShell(IntPtr instance, string shell) { }
        public static void SetShellWorkingDirectory(IntPtr instance, string directory) { }
        public static void SetRedirectAllDrives(IntPtr instance, bool enabled) { }
        public static void SetRedirectHomeDrive(IntPtr instance, bool enabled) { }
        public static void RedirectDrive(IntPtr instance, string shareName, string path) { }
        public static void SetLoadBalanceInfo(IntPtr instance, string info) { }
        public static void SetSSPIModule(IntPtr instance, string module) { }
        public static void SetKerberosKdcUrl(IntPtr instance, string url) { }
        public static void SetAuthenticationPackageList(IntPtr instance, string list) { }
        public static void SetHyperVInfo(IntPtr instance, string preconnectionBlob) { }
        public static void SetRedirectAudio(IntPtr instance, int mode, bool capture) { }
        public static void SetGatewaySettings(IntPtr instance, string host, uint port, string username, string password, string domain, bool bypassLocal, bool useSameCredentials, bool enabled, CredentialParsingBehaviour behaviour) { }
        public static void SetKeyboardLayout(IntPtr instance, int layout) { }

        public static void SetConnectionInfo(IntPtr instance, string host, string username, string password, string domain, uint width, uint height, uint colorDepth, uint port, int codecLevel, CredentialParsingBehaviour behaviour)
        {
            var s = Get(instance);
            s.Host = host;
            s.Username = username;
            s.Password = password;
            s.Domain = domain;
            s.Width = (int)width;
            s.Height = (int)height;
            s.Port = (int)port;
        }

        public static void SetSecurityInfo(IntPtr instance, bool tls, bool nla, bool rdp)
        {
            var s = Get(instance);
            s.Tls = tls;
            s.Nla = nla;
            s.Rdp = rdp;
        }

        public static void SetOnRegionUpdated(IntPtr instance, RegionUpdatedCallback callback) => Get(instance).Region = callback;
        public static void SetOnAuthenticate(IntPtr instance, AuthenticateCallback callback) => Get(instance).Authenticate = callback;
        public static void SetOnDesktopSizeChanged(IntPtr instance, DesktopSizeChangedCallback callback) => Get(instance).SizeChanged = callback;
        public static void SetOnVerifyX509Certificate(IntPtr instance, VerifyX509CertificateCallback callback) => Get(instance).Verify = callback;
        public static void SetOnClipboardUpdate(IntPtr instance, ClipboardUpdateCallback callback) => Get(instance).ClipboardUpdate = callback;

        public static void SetOnCursorNotifications(IntPtr instance, NewCursorCallback newCursor, FreeCursorCallback freeCursor, SetCursorCallback setCursor, DefaultCursorCallback defaultCursor)
        {
            var s = Get(instance);
            s.NewCursor = newCursor;
            s.FreeCursor = freeCursor;
            s.SetCursor = setCursor;
            s.DefaultCursor = defaultCursor;
        }

        public static bool SendFocusInEvent(IntPtr instance, short toggleStates) => Get(instance)?.Connected == true;

        public static void SendUnicode(IntPtr instance, int code) => Typed(instance, code);

        public static void SendScanCode(IntPtr instance, int flags, uint code)
        {
            if ((flags & 0x8000) == 0)
                Typed(instance, (int)(code & 0xFF) | (flags & 0x100));
        }

        /// <summary>
        /// The stand-in's virtual key codes are the scan codes themselves (0x100 marks extended
        /// keys), so GetScanCodeFromVK hands them back unchanged.
        /// </summary>
        public static uint GetVKFromKeyCode(uint keycode, uint keycodeType)
        {
            switch (keycode)
            {
                case 104: return 0x11C; // KP_Enter
                case 105: return 0x11D; // Control_R
                case 106: return 0x135; // KP_Divide
                case 108: return 0x138; // Alt_R
                case 110: return 0x147; // Home
                case 111: return 0x148; // Up
                case 112: return 0x149; // Prior
                case 113: return 0x14B; // Left
                case 114: return 0x14D; // Right
                case 115: return 0x14F; // End
                case 116: return 0x150; // Down
                case 117: return 0x151; // Next
                case 118: return 0x152; // Insert
                case 119: return 0x153; // Delete
                default: return keycode >= 9 && keycode <= 96 ? keycode - 8 : 0;
            }
        }

        public static uint GetScanCodeFromVK(uint vk, uint keyboardType) => vk;

        public static void SendCursorEvent(IntPtr instance, int x, int y, int flags) => Pointer(instance, x, y, (flags & 0x8000) != 0 && (flags & 0x7000) != 0);

        public static void SendCursorEventEx(IntPtr instance, int x, int y, int flags) => Pointer(instance, x, y, (flags & 0x8000) != 0);

        public static void SendClipboard(IntPtr instance, string text)
        {
            if (Get(instance)?.Clipboard != true)
                return;
            Post(instance, () =>
            {
                IntPtr buffer = Marshal.StringToCoTaskMemUTF8(text);
                Get(instance).ClipboardUpdate?.Invoke(instance, buffer, text.Length);
                Marshal.FreeCoTaskMem(buffer);
            });
        }

        public static bool SendMonitorLayout(IntPtr instance, uint width, uint height)
        {
            var s = Get(instance);
            if (s == null || !s.Connected || !s.DisplayControl)
                return false;
            Post(instance, () =>
            {
                IntPtr buffer = s.SizeChanged?.Invoke(instance, (int)width, (int)height) ?? IntPtr.Zero;
                if (buffer == IntPtr.Zero)
                {
                    s.Error?.Invoke(instance, GraphicsFailed);
                    return;
                }
                s.Buffer = buffer;
                s.Width = (int)width;
                s.Height = (int)height;
                Paint(s, 0, 0, s.Width, s.Height, 0);
                Report(instance, s, 0, 0, s.Width, s.Height);
            });
            return true;
        }
    }
}

/*
 * Wraps one native RDP client instance. Connect allocates a frame buffer at four bytes per pixel,
 * creates the native instance, pushes the configuration into it and registers managed callbacks.
 * StartUpdateProcess then runs a dedicated thread that pumps native events into that buffer until
 * IsRunning goes false or the native side fails. A static map from native handle to session lets
 * the static callbacks route each notification to the right object and its public handler
 * properties. Keyboard, mouse, clipboard and monitor-layout calls go straight to the native
 * instance, and teardown happens on the update thread, which ends by raising
 * OnDisconnectionCompleted.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Gdk;
using Daldevel.Rdp;
using Daldevel.Rdp.Native;
using Daldevel.RemoteDesktopManager;
using Daldevel.Utils;
using Mono.Unix;

namespace Daldevel.NativeSessions
{
    public class RDPSession : IRDPSession
    {

        /// <summary>
        /// Shared by all sessions and guarded by locking the dictionary itself, since the caller's
        /// thread and the update thread both read or change it. An entry exists from just after the
        /// native instance is created until Connect fails or the update thread tears the session
        /// down. Callbacks for handles not in the map are ignored.
        /// </summary>
        private static readonly Dictionary<IntPtr, RDPSession> SessionsByInstance = new Dictionary<IntPtr, RDPSession>();
        /// <summary>
        /// The delegates handed to native code are kept in fields so the garbage collector cannot
        /// reclaim them while the native instance can still call them. A delegate held only by a
        /// local could be collected once its setter call returns.
        /// </summary>
        private NativeRdp.RegionUpdatedCallback regionUpdatedCallback;
        private NativeRdp.AuthenticateCallback authenticateCallback;
        private NativeRdp.DesktopSizeChangedCallback desktopSizeChangedCallback;
        private NativeRdp.VerifyX509CertificateCallback verifyX509CertificateCallback;
        private NativeRdp.NewCursorCallback newCursorCallback;
        private NativeRdp.FreeCursorCallback freeCursorCallback;
        private NativeRdp.SetCursorCallback setCursorCallback;
        private NativeRdp.DefaultCursorCallback defaultCursorCallback;
        /// <summary>
        /// Keys that stay on the scan-code path even when Configuration.SendUnicode is on. It is
        /// filled by BuildUnicodeExcludeList at the start of each Connect, and because it is a set,
        /// repeated fills leave it unchanged.
        /// </summary>
        private readonly HashSet<Key> ExcludedUnicodeKeys = new HashSet<Key>();
        private NativeRdp.ClipboardUpdateCallback clipboardUpdateCallback;
        private NativeRdp.ErrorCallback errorCallback;
        private int width;
        private int height;

        public RDPConfiguration Configuration { get; set; }

        /// <summary>
        /// Native handle. It is IntPtr.Zero before Connect and after the update thread frees it,
        /// and the input methods check for that before calling native code.
        /// </summary>
        private IntPtr Instance { get; set; }

        public string IPCContainderID { get; set; }

        public bool IPCContainer { get; set; }

        /// <summary>
        /// Replaced whenever the remote desktop size changes, and the old buffer is disposed, so
        /// holders of the previous Handle must fetch it again after OnDesktopSizeChanged.
        /// </summary>
        public IMemoryBuffer MemoryBuffer { get; private set; }

        public OnAuthentication OnAuthentication { get; set; }

        public OnDisconnectionCompleted OnDisconnectionCompleted { get; set; }

        public OnNewCursor OnNewCursor { get; set; }

        public OnFreeCursor OnFreeCursor { get; set; }

        public OnSetCursor OnSetCursor { get; set; }

        public OnDefaultCursor OnDefaultCursor { get; set; }

        public RegionUpdated OnRegionUpdated { get; set; }

        public DesktopSizeChanged OnDesktopSizeChanged { get; set; }

        public ServerClipboardChanged ServerClipboardChanged { get; set; }

        public ErrorCodeReceived ErrorCodeReceived { get; set; }

        public VerifyCertificate VerifyCertificate { get; set; }

        public int Height
        {
            get => height;
            set => height = value;
        }

        public int Width
        {
            get => width;
            // Odd widths round up by one: 1365 becomes 1366, while 1366 stays. The buffer size and
            // the width sent to the server both use this rounded value.
            set => width = value + (value % 2) /* Width must be even for the server */;
        }

        /// <summary>
        /// True from StartUpdateProcess until Disconnect runs or the update loop ends. Input
        /// methods drop their input while it is false.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Returns Succesful false with int.MaxValue when the buffer or the native instance cannot
        /// be created. When the native connect fails, it returns the native last error instead, or
        /// int.MaxValue if that error is zero. On success the session is registered, but no events
        /// are processed until StartUpdateProcess is called.
        /// </summary>
        public RDPConnectionResult Connect()
        {
            BuildUnicodeExcludeList();
            
            // At four bytes per pixel, 1920 by 1080 needs 8,294,400 bytes. In IPC mode the buffer
            // is a shared buffer created under IPCContainderID; otherwise it is plain unmanaged
            // memory.
            MemoryBuffer = IPCContainer ? SharedMemoryBuffer.NewInstanceCreate(IPCContainderID, Width * Height * 4) : UnmanagedMemoryBuffer.NewInstance(Width * Height * 4);

            if (MemoryBuffer == null)
                return new RDPConnectionResult()
                {
                    ErrorCode = int.MaxValue,
                    Succesful = false
                };

            Instance = NativeRdp.CreateInstance();

            if (Instance == IntPtr.Zero)
                return new RDPConnectionResult()
                {
                    ErrorCode = int.MaxValue,
                    Succesful = false
                };

            // Registration happens before any callback is installed, so every callback the native
            // instance raises, including errors during connect, can find this session.
            lock (SessionsByInstance)
                SessionsByInstance.Add(Instance, this);

            NativeRdp.SetGlyphCache(Instance, NativeRdp.GLYPH_SUPPORT_FULL);
            NativeRdp.SetRelaxOrderChecks(Instance, true);

            errorCallback = OnErrorCallback;
            NativeRdp.SetOnError(Instance, errorCallback);
            // The native client draws into this buffer's memory. The handle is replaced later only
            // through OnDesktopSizeChangedCallback.
            NativeRdp.SetInitialBuffer(Instance, MemoryBuffer.Handle);
            NativeRdp.SetPaths(Instance, Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
            NativeRdp.SetConsoleMode(Instance, Configuration.UseConsoleMode, Configuration.UseRestrictAdminMode);
            // Dynamic resolution takes precedence: smart sizing is applied only when the sizing
            // mode is not DynamicResolution.
            if (Configuration.ScreenSizingMode == RDPScreenSizingMode.DynamicResolution)
            {
                NativeRdp.SetDynamicResolutionUpdate(Instance, true);
                NativeRdp.SetSupportDisplayControl(Instance, true);
            }
            else if (Configuration.SmartSizing)
            {
                NativeRdp.SetSmartSizing(Instance, true);
            }

            NativeRdp.SetPerformanceFlags(Instance, Configuration.DisableWallpaper, Configuration.AllowFontSmoothing, Configuration.AllowDesktopComposition,
                Configuration.EnableBitmapCache, Configuration.DisableFullWindowDrag, Configuration.DisableMenuAnims, Configuration.DisableThemes);
            NativeRdp.SetRedirectClipboard(Instance, Configuration.RedirectClipboard);
            NativeRdp.SetRedirectSmartCards(Instance, Configuration.RedirectSmartCards);

            // Alternate shell settings are applied only outside seamless mode.
            if (!Configuration.UseSeamlessMode && Configuration.UseAlternateShell)
            {
                NativeRdp.SetAlternateShell(Instance, Configuration.AlternateShell);
                NativeRdp.SetShellWorkingDirectory(Instance, Configuration.ShellWorkingDirectory);
            }

            if (Configuration.RedirectHardDrives)
            {                
                NativeRdp.SetRedirectAllDrives(Instance, Configuration.RedirectAllDrives);
                NativeRdp.SetRedirectHomeDrive(Instance, Configuration.RedirectHomeFolder);
                
                if (Configuration.RedirectedDrives.IsEmpty() == false && Configuration.RedirectSpecificFolders)
                {
                    foreach (string fullPath in Configuration.RedirectedDrives)
                    {
                        // The share name is the last path segment, so "/home/user/Projects" is
                        // shared as "Projects". A path without '/' is shared under its whole text,
                        // since LastIndexOf returns -1 and Substring then starts at 0.
                        string shareName = fullPath.Substring(fullPath.LastIndexOf('/') + 1);
                        NativeRdp.RedirectDrive(Instance, shareName, fullPath);
                    }
                }
            }

            if (!String.IsNullOrEmpty(Configuration.LoadBalancingInfo))
                NativeRdp.SetLoadBalanceInfo(Instance, Configuration.LoadBalancingInfo);

            // Width and Height here are the already even values from the Width setter. Credential
            // parsing follows MSTSC rules only when EnableMSTSCCredentialParsing is set; otherwise
            // the driver's own rules apply.
            NativeRdp.SetConnectionInfo(Instance, Configuration.Host, Configuration.Username, Configuration.Password,
                Configuration.Domain, (uint)Width, (uint)Height, (uint)Configuration.ScreenColor, (uint)Configuration.Port,
                Configuration.CodecLevel, Configuration.EnableMSTSCCredentialParsing ? CredentialParsingBehaviour.MSTSC : CredentialParsingBehaviour.DRIVER);

            NativeRdp.SetSecurityInfo(Instance, Configuration.UseTLS, Configuration.UseNLA, Configuration.UseRDP);
            
            // Each optional string setting below is passed only when non-empty; otherwise the
            // native side keeps whatever it has.
            var sspiModule = Configuration.SSPIModule;
            if (!String.IsNullOrEmpty(sspiModule))
                NativeRdp.SetSSPIModule(Instance, sspiModule);

            var kerberosKdcUrl = Configuration.KerberosKdcUrl;
            if (!String.IsNullOrEmpty(kerberosKdcUrl))
                NativeRdp.SetKerberosKdcUrl(Instance, kerberosKdcUrl);

            var authPackageList = Configuration.AuthenticationPackageList;
            if (!String.IsNullOrEmpty(authPackageList))
                NativeRdp.SetAuthenticationPackageList(Instance, authPackageList);

            if (!string.IsNullOrEmpty(Configuration.PreConnectionBlob))
                NativeRdp.SetHyperVInfo(Instance, Configuration.PreConnectionBlob);

            // Method groups are converted to delegates once here and stored in the fields, so the
            // very delegate objects native code receives stay reachable.
            regionUpdatedCallback = OnRegionUpdatedCallback;
            authenticateCallback = OnAuthenticateCallback;
            verifyX509CertificateCallback = OnVerifyX509CertificateCallback;
            desktopSizeChangedCallback = OnDesktopSizeChangedCallback;
            newCursorCallback = OnNewCursorCallback;
            freeCursorCallback = OnFreeCursorCallback;
            setCursorCallback = OnSetCursorCallback;
            defaultCursorCallback = OnDefaultCursorCallback;
            clipboardUpdateCallback = OnClipboardUpdateCallback;

            NativeRdp.SetRedirectAudio(Instance, Configuration.RedirectAudio, Configuration.RedirectAudioCapture);
            NativeRdp.SetOnRegionUpdated(Instance, regionUpdatedCallback);
            NativeRdp.SetOnAuthenticate(Instance, authenticateCallback);
            NativeRdp.SetOnDesktopSizeChanged(Instance, desktopSizeChangedCallback);
            NativeRdp.SetOnVerifyX509Certificate(Instance, verifyX509CertificateCallback);
            NativeRdp.SetOnCursorNotifications(Instance, newCursorCallback, freeCursorCallback, setCursorCallback, defaultCursorCallback);
            NativeRdp.SetOnClipboardUpdate(Instance, clipboardUpdateCallback);

            // The gateway is configured only when a gateway hostname is given. Missing gateway
            // credentials are passed as empty strings rather than null.
            if (!string.IsNullOrEmpty(Configuration.GatewayHostname))
            {
                NativeRdp.SetGatewaySettings(Instance, Configuration.GatewayHostname ?? string.Empty, Configuration.GatewayPort,
                    Configuration.GatewayUsername ?? string.Empty, Configuration.GatewayPassword ?? string.Empty,
                    Configuration.GatewayDomain ?? string.Empty, Configuration.GatewayBypassLocal, true, true, CredentialParsingBehaviour.DRIVER);
            }

            NativeRdp.SetKeyboardLayout(Instance, Configuration.KeyboardLayoutID);

            if (!NativeRdp.Connect(Instance))
            {
                // The error code is read before the instance is freed, because GetLastError
                // queries the native instance.
                int code = GetLastError();

                // Unregistering before freeing means a lookup by this handle after the free finds
                // nothing.
                lock (SessionsByInstance)
                    SessionsByInstance.Remove(Instance);
                NativeRdp.FreeInstance(Instance);

                return new RDPConnectionResult()
                {
                    ErrorCode = code == 0 ? int.MaxValue : code,
                    Succesful = false
                };
            }

            return new RDPConnectionResult()
            {
                Succesful = true
            };
        }

        /// <summary>
        /// Stops the session cooperatively. Clearing the frame and size handlers stops screen
        /// updates from reaching the caller, and clearing IsRunning ends the update loop after its
        /// current wait returns. The native disconnect, freeing and buffer disposal are done by
        /// UpdateProcess, which then raises OnDisconnectionCompleted.
        /// </summary>
        public void Disconnect()
        {
            OnRegionUpdated = null;
            OnDesktopSizeChanged = null;

            IsRunning = false;
        }

        /// <summary>
        /// Returns false without calling native code when the session is not running or has no
        /// instance.
        /// </summary>
        public bool SendFocusInEvent(short toggleStates)
        {
            if (!IsRunning || Instance == IntPtr.Zero)
                return false;

            return NativeRdp.SendFocusInEvent(Instance, toggleStates);
        }
        /// <summary>
        /// With SendUnicode on, a key that is not in ExcludedUnicodeKeys and has no Ctrl held is
        /// sent as its Unicode value, on press only. Everything else, including Ctrl shortcuts such
        /// as Ctrl+C, goes as a scan code, so the server sees both press and release.
        /// </summary>
        public void SendKeyboardInput(Key key, ModifierType state, uint keyValue, ushort hardwareKeycode, bool down)
        {
            if (!IsRunning || Instance == IntPtr.Zero)
                return;

            if (Configuration.SendUnicode && !ExcludedUnicodeKeys.Contains(key) && (state & ModifierType.ControlMask) == 0)
            {
                if (down)
                    NativeRdp.SendUnicode(Instance, Convert.ToInt32(keyValue));
            }
            else
            {
                // The hardware keycode is mapped to a virtual key and then to a scan code, and bit
                // 0x100 of the result marks an extended key. For example, 0x11D gives extended
                // true and code 0x1D, which is sent with KBD_FLAGS_EXTENDED added to the down or
                // release flag.
                uint code = NativeRdp.GetScanCodeFromVK(NativeRdp.GetVKFromKeyCode(hardwareKeycode, 2u), 4u);
                bool extended = ((code & 0x100) != 0);

                code &= 0xFF;

                int flags = down ? RDPConstants.KBD_FLAGS_DOWN : RDPConstants.KBD_FLAGS_RELEASE;
                if (extended)
                    flags |= RDPConstants.KBD_FLAGS_EXTENDED;

                NativeRdp.SendScanCode(Instance, flags, code);
            }
        }

        /// <summary>
        /// Sends a prepared scan code and flag set unchanged, for callers that have already done
        /// the translation.
        /// </summary>
        public void SendKeyboardInput(uint scanCode, int flags)
        {
            if (!IsRunning || Instance == IntPtr.Zero)
                return;

            NativeRdp.SendScanCode(Instance, flags, scanCode);
        }

        /// <summary>
        /// Uses the same translation as the scan-code branch of the Gdk overload, with no Unicode
        /// path.
        /// </summary>
        public void SendKeyboardInput(uint hardwareKeycode, bool down)
        {
            if (!IsRunning || Instance == IntPtr.Zero)
                return;

            uint code = NativeRdp.GetScanCodeFromVK(NativeRdp.GetVKFromKeyCode(hardwareKeycode, 2u), 4u);
            bool extended = ((code & 0x100) != 0);

            code &= 0xFF;

            int flags = down ? RDPConstants.KBD_FLAGS_DOWN : RDPConstants.KBD_FLAGS_RELEASE;

            if (extended)
                flags |= RDPConstants.KBD_FLAGS_EXTENDED;

            NativeRdp.SendScanCode(Instance, flags, code);
        }

        /// <summary>
        /// Sends one UTF-16 code unit through the Unicode input path, regardless of SendUnicode or
        /// the exclusion list.
        /// </summary>
        public void SendKeyboardInput(char unicodeChar)
        {
            if (!IsRunning || Instance == IntPtr.Zero)
                return;

            NativeRdp.SendUnicode(Instance, unicodeChar);
        }

        /// <summary>
        /// Flags carrying either extended-button bit go through the extended cursor event; all
        /// other flag combinations use the plain cursor event.
        /// </summary>
        public void SendMouseInput(int flags, int x, int y)
        {
            if (!IsRunning || Instance == IntPtr.Zero)
                return;

            if ((flags & RDPConstants.PTR_XFLAGS_BUTTON1) != 0 || (flags & RDPConstants.PTR_XFLAGS_BUTTON2) != 0)
            {
                NativeRdp.SendCursorEventEx(Instance, x, y, flags);
            }
            else
            {
                NativeRdp.SendCursorEvent(Instance, x, y, flags);
            }
        }

        /// <summary>
        /// Null text is dropped, but an empty string is still forwarded.
        /// </summary>
        public void SendClipboard(string text)
        {
            if (!IsRunning || Instance == IntPtr.Zero || text == null)
                return;

            NativeRdp.SendClipboard(Instance, text);
        }

        /// <summary>
        /// Unlike the other senders, this has no running or instance check. It passes Instance as
        /// it is and returns the native result.
        /// </summary>
        public bool SendMonitorLayout(uint width, uint height)
        {
            return NativeRdp.SendMonitorLayout(Instance, width, height);
        }

        #region Callbacks

        /// <summary>
        /// Reads the last error recorded by this session's native instance.
        /// </summary>
        private int GetLastError()
        {
            return NativeRdp.GetLastError(Instance);
        }

        /// <summary>
        /// The lookup only confirms that the handle still belongs to a registered session; the
        /// decision then uses this object's configuration. Level None accepts the certificate, Warn
        /// defers to VerifyCertificate, and every other level rejects it.
        /// </summary>
        private bool OnVerifyX509CertificateCallback(IntPtr instance, IntPtr data, nuint length, IntPtr hostname, short port, uint flags)
        {
            if (FindSession(instance) == null)
                return false;

            var certLevel = Configuration.AuthentificationLevel;

            if (certLevel == AuthentificationLevel.None)
            {
                return true;
            }

            if (certLevel == AuthentificationLevel.Warn)
            {
                // The user is asked through the handler (1: connect anyway); without one the
                // session connects.
                return VerifyCertificate == null || VerifyCertificate(data, (int)length) == 1;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Lets the OnAuthentication handler fill in or change the credentials the native side
        /// offers, then writes all three strings back into the native buffers, whose capacities are
        /// cchUsername, cchPassword and cchDomain. Each copy asks for Length + 1 to include the
        /// terminating zero, so a Length of 5 copies 6. The return value is false when no handler
        /// is set, yet the buffers are still rewritten.
        /// </summary>
        private static bool OnAuthenticateCallback(IntPtr instance, IntPtr pszUsername, Int32 cchUsername, IntPtr pszPassword, Int32 cchPassword, IntPtr pszDomain, Int32 cchDomain, Int32 reason)
        {
            var session = FindSession(instance);
            if (session == null)
                return false;

            var username = CStringExtensions.FromCString(pszUsername);
            var password = CStringExtensions.FromCString(pszPassword);
            var domain = CStringExtensions.FromCString(pszDomain);

            bool result = session.OnAuthentication != null && session.OnAuthentication.Invoke(ref username, ref password, ref domain);

            using (CString usernameCStr = (CString)username)
            using (CString passwordCStr = (CString)password)
            using (CString domainCStr = (CString)domain)
            {
                usernameCStr.Handle.CopyTo(pszUsername, cchUsername, usernameCStr.Length + 1);
                passwordCStr.Handle.CopyTo(pszPassword, cchPassword, passwordCStr.Length + 1);
                domainCStr.Handle.CopyTo(pszDomain, cchDomain, domainCStr.Length + 1);
            }

            return result;
        }

        /// <summary>
        /// Reads a zero-terminated string from the native buffer and keeps at most length
        /// characters: a 10-character string with length 6 hands its first 6 to
        /// ServerClipboardChanged. Any exception is swallowed so that none propagates back into
        /// native code.
        /// </summary>
        private static void OnClipboardUpdateCallback(IntPtr instance, IntPtr buffer, int length)
        {
            var session = FindSession(instance);

            if (session == null || buffer == IntPtr.Zero)
                return;

            try
            {
                // PtrToStringAuto reads the buffer as the platform's default string type and stops
                // at the first terminating zero.
                var receivedString = Marshal.PtrToStringAuto(buffer);

                if (receivedString == null)
                    return;

                var validString = receivedString.Substring(0, receivedString.Length > length ? length : receivedString.Length);

                session.ServerClipboardChanged?.Invoke(validString);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the buffer the native side should draw into after a resize. If the size and
        /// dimensions already match, the current buffer is kept. Otherwise the old buffer is
        /// disposed, a new one of width × height × 4 bytes is created in the same mode (1024 × 768
        /// gives 3,145,728), the handler is notified and the new handle is returned. An unknown
        /// handle returns IntPtr.Zero.
        /// </summary>
        private static IntPtr OnDesktopSizeChangedCallback(IntPtr instance, int width, int height)
        {
            var session = FindSession(instance);
            if (session == null)
                return IntPtr.Zero;
            var newBufferSize = width * height * 4;

            if (session.MemoryBuffer.Size == newBufferSize && session.Width == width && session.Height == height)
                return session.MemoryBuffer.Handle;

            // Width goes through the rounding setter, so an odd width is stored as the next even
            // number.
            session.Width = width;
            session.Height = height;

            session.MemoryBuffer.Dispose();
            session.MemoryBuffer = session.IPCContainer ? SharedMemoryBuffer.NewInstanceCreate(session.IPCContainderID, newBufferSize) : UnmanagedMemoryBuffer.NewInstance(newBufferSize);

            // The handler runs before the native side receives the new handle.
            session.OnDesktopSizeChanged?.Invoke(width, height);

            return session.MemoryBuffer.Handle;
        }

        /// <summary>
        /// Returns null for unregistered handles, which each callback uses to ignore notifications
        /// for sessions that failed to connect or have been torn down.
        /// </summary>
        private static RDPSession FindSession(IntPtr instance)
        {
            lock (SessionsByInstance)
            {
                return SessionsByInstance.TryGetValue(instance, out RDPSession session) ? session : null;
            }
        }

        private static void OnErrorCallback(IntPtr instance, int code)
        {
            FindSession(instance)?.ErrorCodeReceived?.Invoke(code);
        }

        private static void OnRegionUpdatedCallback(IntPtr instance, int x, int y, int width, int height)
        {
            var session = FindSession(instance);
            if (session == null)
                return;

            session.OnRegionUpdated?.Invoke(x, y, width, height);
        }

        /// <summary>
        /// Cursor identifiers arrive as pointers and are passed to the handlers as 64-bit numbers.
        /// </summary>
        private static void OnNewCursorCallback(IntPtr instance, IntPtr id, IntPtr data, uint x, uint y, uint w, uint h, uint hotX, uint hotY)
        {
            var session = FindSession(instance);
            if (session == null)
                return;

            session.OnNewCursor?.Invoke(id.ToInt64(), data, x, y, w, h, hotX, hotY);
        }

        private static void OnDefaultCursorCallback(IntPtr instance)
        {
            var session = FindSession(instance);
            if (session == null)
                return;

            session.OnDefaultCursor?.Invoke();
        }

        private static void OnSetCursorCallback(IntPtr instance, IntPtr id)
        {
            var session = FindSession(instance);
            if (session == null)
                return;

            session.OnSetCursor?.Invoke(id.ToInt64());
        }

        /// <summary>
        /// Returns whatever the OnFreeCursor handler returns for the id, or IntPtr.Zero when there
        /// is no handler or no session.
        /// </summary>
        private static IntPtr OnFreeCursorCallback(IntPtr instance, IntPtr id)
        {
            var session = FindSession(instance);
            if (session == null)
                return IntPtr.Zero;

            return session.OnFreeCursor?.Invoke(id.ToInt64()) ?? IntPtr.Zero;
        }

        #endregion

        /// <summary>
        /// Excludes editing, navigation, lock, function, keypad and modifier keys, plus Tab, Return
        /// and Escape. This way they reach the server as scan codes even with SendUnicode on.
        /// </summary>
        private void BuildUnicodeExcludeList()
        {
            ExcludedUnicodeKeys.Add(Key.BackSpace);
            ExcludedUnicodeKeys.Add(Key.Left);
            ExcludedUnicodeKeys.Add(Key.Up);
            ExcludedUnicodeKeys.Add(Key.Right);
            ExcludedUnicodeKeys.Add(Key.Down);

            ExcludedUnicodeKeys.Add(Key.Insert);
            ExcludedUnicodeKeys.Add(Key.Home);
            ExcludedUnicodeKeys.Add(Key.Prior);
            ExcludedUnicodeKeys.Add(Key.Delete);
            ExcludedUnicodeKeys.Add(Key.End);
            ExcludedUnicodeKeys.Add(Key.Next);

            ExcludedUnicodeKeys.Add(Key.Print);
            ExcludedUnicodeKeys.Add(Key.Key_3270_PrintScreen);
            ExcludedUnicodeKeys.Add(Key.Scroll_Lock);
            ExcludedUnicodeKeys.Add(Key.Break);
            ExcludedUnicodeKeys.Add(Key.Pause);

            ExcludedUnicodeKeys.Add(Key.Home);
            ExcludedUnicodeKeys.Add(Key.End);

            ExcludedUnicodeKeys.Add(Key.Num_Lock);

            ExcludedUnicodeKeys.Add(Key.Tab);
            ExcludedUnicodeKeys.Add(Key.Return);
            ExcludedUnicodeKeys.Add(Key.Escape);

            // Function keys
            ExcludedUnicodeKeys.Add(Key.F1);
            ExcludedUnicodeKeys.Add(Key.F2);
            ExcludedUnicodeKeys.Add(Key.F3);
            ExcludedUnicodeKeys.Add(Key.F4);
            ExcludedUnicodeKeys.Add(Key.F5);
            ExcludedUnicodeKeys.Add(Key.F6);
            ExcludedUnicodeKeys.Add(Key.F7);
            ExcludedUnicodeKeys.Add(Key.F8);
            ExcludedUnicodeKeys.Add(Key.F9);
            ExcludedUnicodeKeys.Add(Key.F10);
            ExcludedUnicodeKeys.Add(Key.F11);
            ExcludedUnicodeKeys.Add(Key.F12);

            ExcludedUnicodeKeys.Add(Key.KP_Enter);
            ExcludedUnicodeKeys.Add(Key.KP_Add);
            ExcludedUnicodeKeys.Add(Key.KP_Subtract);
            ExcludedUnicodeKeys.Add(Key.KP_Multiply);
            ExcludedUnicodeKeys.Add(Key.KP_Divide);
            ExcludedUnicodeKeys.Add(Key.KP_Decimal);

            ExcludedUnicodeKeys.Add(Key.KP_0);
            ExcludedUnicodeKeys.Add(Key.KP_1);
            ExcludedUnicodeKeys.Add(Key.KP_2);
            ExcludedUnicodeKeys.Add(Key.KP_3);
            ExcludedUnicodeKeys.Add(Key.KP_4);
            ExcludedUnicodeKeys.Add(Key.KP_5);
            ExcludedUnicodeKeys.Add(Key.KP_6);
            ExcludedUnicodeKeys.Add(Key.KP_7);
            ExcludedUnicodeKeys.Add(Key.KP_8);
            ExcludedUnicodeKeys.Add(Key.KP_9);

            ExcludedUnicodeKeys.Add(Key.KP_Begin);
            ExcludedUnicodeKeys.Add(Key.KP_Home);
            ExcludedUnicodeKeys.Add(Key.KP_Up);
            ExcludedUnicodeKeys.Add(Key.KP_Prior);
            ExcludedUnicodeKeys.Add(Key.KP_Left);
            ExcludedUnicodeKeys.Add(Key.KP_Right);
            ExcludedUnicodeKeys.Add(Key.KP_End);
            ExcludedUnicodeKeys.Add(Key.KP_Down);
            ExcludedUnicodeKeys.Add(Key.KP_Next);
            ExcludedUnicodeKeys.Add(Key.KP_Insert);
            ExcludedUnicodeKeys.Add(Key.KP_Delete);

            // Ctrl keys
            ExcludedUnicodeKeys.Add(Key.Control_L);
            ExcludedUnicodeKeys.Add(Key.Control_R);

            // Shift keys
            ExcludedUnicodeKeys.Add(Key.Shift_L);
            ExcludedUnicodeKeys.Add(Key.Shift_R);

            // Alt keys
            ExcludedUnicodeKeys.Add(Key.Alt_L);
            ExcludedUnicodeKeys.Add(Key.Alt_R);

            // Windows keys
            ExcludedUnicodeKeys.Add(Key.Super_L);
            ExcludedUnicodeKeys.Add(Key.Super_R);

            ExcludedUnicodeKeys.Add(Key.Caps_Lock);
        }

        /// <summary>
        /// Must follow a successful Connect, since the thread receives the current Instance and
        /// looks the session up by it. IsRunning is set first so the loop does not exit at once,
        /// and each call starts a new thread.
        /// </summary>
        public void StartUpdateProcess()
        {
            IsRunning = true;

            new Thread(UpdateProcess) { Priority = ThreadPriority.Highest }.Start(Instance);
        }

        private void UpdateProcess(object param)
        {
            IntPtr instanceId = (IntPtr)param;
            var session = FindSession(instanceId);
            if (session == null)
            {
                return;
            }

            // Each pass blocks until the native instance has pending events, then processes them
            // into the current frame buffer. A false result reports error code 131078 through
            // ErrorCodeReceived and leaves the loop.
            while (session.IsRunning)
            {
                NativeRdp.WaitForSingleObject(session.Instance);
                if (!NativeRdp.CheckEventHandles(session.Instance, session.MemoryBuffer.Handle))
                {
                    session.ErrorCodeReceived?.Invoke(131078);
                    break;
                }
            }

            // IsRunning is still true here only when the loop ended on a native failure, so
            // Disconnect clears the handlers and the flag in that case too.
            if (session.IsRunning)
            {
                Disconnect();
            }

            // The entry is removed before the native instance is freed, so callbacks arriving
            // during teardown find no session and return early.
            lock (SessionsByInstance)
            {
                if (SessionsByInstance.ContainsKey(session.Instance))
                    SessionsByInstance.Remove(session.Instance);
            }

            // Exceptions from the native disconnect or free are swallowed so that buffer disposal
            // and the completion event still run.
            try
            {
                NativeRdp.Disconnect(session.Instance);
                NativeRdp.FreeInstance(session.Instance);
                // With Instance at zero, every later input call returns at its guard.
                session.Instance = IntPtr.Zero;
            }
            catch
            {
                // Ignored
            }

            // The buffer is disposed only after the native instance is freed, so native code no
            // longer draws into it. OnDisconnectionCompleted is raised last, once everything has
            // been released.
            session.MemoryBuffer?.Dispose();
            OnDisconnectionCompleted?.Invoke();
        }
    }
}

/*
 * Hosts an RDP session in a separate sandbox program and relays its events to the console. Connect
 * starts an RPC server on loopback and launches the sandbox with "dotnet", passing the server's
 * port and ipcId. It then waits up to 30 seconds for the sandbox to register its client proxy, and
 * configures and connects the session through that proxy. Once connected, a console pump sends
 * typed text through Type and disconnects through the proxy. Meanwhile the sandbox calls the
 * IRDPServerProxy methods back for credentials, certificates, frames and size changes. Close, used
 * both on failure and after disconnection, shuts the server and then ends the sandbox.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using Daldevel.NativeSessions;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Rpc.Rpc;
using RDPIPCProxies;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// RDP: the host of the sandbox program (FreeRDPSandboxed, 007). It serves IRDPServerProxy
    /// over Daldevel.Rpc on 127.0.0.1, starts the sandbox with its port and shared-memory name,
    /// connects through IRDPClientProxy with the entry's host, port and credentials and reports
    /// the session's events on the console. Typed lines and macros are sent as Unicode key
    /// strokes; the session ends when the server ends it or the user types "~.".
    /// </summary>
    public class RdpConnector : BaseConnector, IRDPServerProxy
    {
        /// <summary>
        /// Enter is sent as a scan-code press and release, since Type sends every other character
        /// as a Unicode keystroke.
        /// </summary>
        private const uint ScanCodeEnter = 0x1C;

        /// <summary>
        /// Unique for each connector in this process: process 4120 gives "rdm4120_1", then
        /// "rdm4120_2". The sandbox receives it, and OnRegionUpdated uses it to name the shared
        /// frame memory.
        /// </summary>
        private readonly string ipcId = "rdm" + Environment.ProcessId + "_" + Interlocked.Increment(ref sessionCount);
        private static int sessionCount;
        private Daldevel.Rpc.Rpc.Server server;
        private Process sandbox;
        private IRDPClientProxy rdp;
        private ConsoleSessionPump pump;
        private string name;
        private string password;
        /// <summary>
        /// Counts region updates, so only the first one reads the frame.
        /// </summary>
        private int regions;
        /// <summary>
        /// The frame's current size, which sets both the shared buffer's length and pixel offsets;
        /// OnDesktopSizeChanged updates it.
        /// </summary>
        private int desktopWidth, desktopHeight;

        public RdpConnector(ConnectionConnectorDescriptor connectorDescriptor) : base(connectorDescriptor)
        {
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window)
        {
            string program = InstallationPathManager.GetPath(Descriptor.Name, true, true, false);
            if (string.IsNullOrEmpty(program) || !File.Exists(program))
            {
                UIService.ShowErrorMessage(string.Format(MsgResources.ProgramXWasNotFound, Descriptor.ProgramName));
                return null;
            }

            // Prefixes every console line this session writes.
            name = $"{Descriptor.Name} {Descriptor.GetHostWithPort(connection)}";
            password = Descriptor.GetHostPassword(connection);
            // Set by the OnRegister handler once the sandbox registers IRDPClientProxy; Connect
            // blocks on it.
            var registered = new ManualResetEvent(false);
            server = new Daldevel.Rpc.Rpc.Server(new TcpServerSettings(IPAddress.Loopback, 0));
            // The callee and the OnRegister handler are in place before the sandbox starts, so
            // neither its callbacks nor its registration can be missed.
            server.RegisterCallee(this);
            server.OnRegister += (s, callee) =>
            {
                if (callee == nameof(IRDPClientProxy))
                {
                    registered.Set();
                }
            };

            // ArgumentList passes the program path, the port and ipcId as three separate
            // arguments.
            var startInfo = new ProcessStartInfo("dotnet") { UseShellExecute = false };
            startInfo.ArgumentList.Add(program);
            startInfo.ArgumentList.Add(server.Port.ToString());
            startInfo.ArgumentList.Add(ipcId);
            sandbox = Process.Start(startInfo);
            // On timeout Fail closes the server and waits up to 10 seconds before killing the
            // sandbox.
            if (!registered.WaitOne(30000))
            {
                return Fail(MsgResources.FatalErrorPleaseMakeSureYourConnectionSettingsAreValid);
            }

            rdp = server.InstanciateProxy<IRDPClientProxy>();
            // At 32-bit pixels, 1024x768 makes a 3,145,728-byte frame.
            int width = 1024, height = 768;
            rdp.Configuration = new RDPConfiguration
            {
                Host = Descriptor.GetHost(connection),
                Port = Descriptor.GetHostPort(connection),
                Username = Descriptor.GetHostUserName(connection),
                Domain = Descriptor.GetHostDomain(connection),
                Password = password,
                UseNLA = true,
                UseTLS = true,
                RedirectClipboard = true,
                AuthentificationLevel = RDPManager.GetAuthentificationLevel(RDPManager.GetAuthentificationLevelIntValue(connection.AuthentificationLevel)),
                UseConsoleMode = mode == OpenConnectionMode.RdpConsoleMode || mode == OpenConnectionMode.Console,
                UseRestrictAdminMode = mode == OpenConnectionMode.RdpAdministrativeMode,
                ScreenSizingMode = RDPScreenSizingMode.DynamicResolution,
                Width = width,
                Height = height
            };
            // Stored before Connect, because OnRegionUpdated may read the frame as soon as the
            // first region arrives.
            desktopWidth = width;
            desktopHeight = height;
            rdp.Width = width;
            rdp.Height = height;

            RDPConnectionResult result = rdp.Connect();
            if (!result.Succesful)
            {
                return Fail(MsgResources.ErrorUnableToEstablishTheConnectionPleaseMakeSureYourConnectionSettingsAreValid + $" (0x{result.ErrorCode:X})");
            }

            Console.WriteLine($"{name}: connected, desktop {width}x{height}");
            rdp.StartUpdateProcess();
            // The sandbox process goes into the result, so closing the result stops it.
            pump = ConsoleSessionPump.Start(connection, name, Type, () => rdp.Disconnect());
            return CreateResult(connection, mode, sandbox);
        }

        /// <summary>
        /// A '\r' becomes Enter; any other character, '\n' included, goes as a Unicode keystroke.
        /// </summary>
        private void Type(string text)
        {
            foreach (char c in text)
            {
                if (c == '\r')
                {
                    rdp.SendKeyboardInput(ScanCodeEnter, RDPConstants.KBD_FLAGS_DOWN);
                    rdp.SendKeyboardInput(ScanCodeEnter, RDPConstants.KBD_FLAGS_RELEASE);
                }
                else
                {
                    rdp.SendKeyboardInput(c);
                }
            }
        }

        /// <summary>
        /// Always returns null, which Connect hands back as its failed result.
        /// </summary>
        private ConnectionResult Fail(string message)
        {
            Close();
            UIService.ShowErrorMessage(message);
            return null;
        }

        /// <summary>
        /// The server closes first, then the sandbox gets 10 seconds to exit on its own before it
        /// is killed.
        /// </summary>
        private void Close()
        {
            server?.Close();
            if (sandbox != null && !sandbox.WaitForExit(10000))
            {
                sandbox.Kill();
            }
        }

        public bool OnAuthentication(ref string username, ref string password, ref string domain)
        {
            Console.WriteLine($"{name}: authentication asked for user {username}");
            // this.password is the entry's stored password; the bare password is the ref parameter
            // sent back to the sandbox. With a stored password, username and domain go back
            // unchanged.
            if (string.IsNullOrEmpty(this.password))
            {
                // No password is stored: the user is asked, as the RDP client's login prompt does.
                IUserLoginResult login = UIService.ShowUserLogin(username, domain, null);
                if (login == null || login.Cancel)
                {
                    return false;
                }

                username = login.UserName;
                domain = login.Domain;
                password = login.Password;
                return true;
            }

            password = this.password;
            return true;
        }

        public bool OnVerifyCertificate(string certificate)
        {
            // The user's answer is the reply to the sandbox.
            return UIService.ShowConfirmationMessage($"{name}: the server's certificate ({certificate}) could not be verified. Connect anyway?");
        }

        public void OnRegionUpdated(int x, int y, int width, int height)
        {
            // The increment is atomic, so only one callback sees 1 even when several arrive at
            // once.
            if (Interlocked.Increment(ref regions) == 1)
            {
                // The sandbox draws into the shared frame; its centre pixel shows what was drawn.
                IMemoryBuffer frame = SharedMemoryBuffer.NewInstanceRead(ipcId, desktopWidth * desktopHeight * 4);
                // Byte offset of the region's centre: for region 0,0 1024x768 on a 1024-wide
                // desktop, (384*1024+512)*4 = 1,574,912.
                uint pixel = (uint)Marshal.ReadInt32(frame.Handle, ((y + height / 2) * desktopWidth + x + width / 2) * 4);
                frame.Dispose();
                Console.WriteLine($"{name}: first frame {x},{y} {width}x{height}, centre pixel {pixel:X8}");
            }
        }

        public void OnDesktopSizeChanged(int width, int height)
        {
            // Later frame reads use the new size.
            desktopWidth = width;
            desktopHeight = height;
            Console.WriteLine($"{name}: desktop size {width}x{height}");
        }

        public void OnErrorCodeReceived(int code)
        {
            Console.WriteLine($"{name}: error code 0x{code:X}");
        }

        public void OnServerClipboard(string text)
        {
            Console.WriteLine($"{name}: clipboard \"{text}\"");
        }

        /// <summary>
        /// The cursor callbacks do nothing, and OnFreeCursor replies 0.
        /// </summary>
        public void OnNewCursor(long id, long data, uint x, uint y, uint w, uint h, uint hotX, uint hotY)
        {
        }

        public long OnFreeCursor(long id)
        {
            return 0;
        }

        public void OnSetCursor(long id)
        {
        }

        public void OnDefaultCursor()
        {
        }

        /// <summary>
        /// The server (or the user, through Disconnect) ended the session: the sandbox exits.
        /// </summary>
        public void OnDisconnectionCompleted()
        {
            Console.WriteLine($"{name}: disconnected");
            // As a foreground thread it keeps the process alive until Close and pump.End have
            // finished.
            new Thread(() =>
            {
                // The reply to this call goes out before the server closes.
                Thread.Sleep(200);
                Close();
                pump?.End();
            }) { IsBackground = false }.Start();
        }
    }
}

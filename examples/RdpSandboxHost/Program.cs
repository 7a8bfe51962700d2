using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using Daldevel.NativeSessions;
using Daldevel.RemoteDesktopManager;
using Daldevel.Rpc.Rpc;
using RDPIPCProxies;

namespace RdpSandboxHost
{
    /// <summary>
    /// The host's part for FreeRDPSandboxed: serves IRDPServerProxy on 127.0.0.1, starts the sandbox,
    /// drives one session through IRDPClientProxy and reads its frame from shared memory.
    /// Usage: RdpSandboxHost host user password. Exits 0 when every step was seen.
    /// </summary>
    public class Program : IRDPServerProxy
    {
        private readonly string ipcId = "rdp" + Environment.ProcessId;
        private readonly string password;
        private readonly AutoResetEvent changed = new AutoResetEvent(false);
        private IMemoryBuffer frame;
        private int width = 640, height = 480;
        private string seen = "";

        private Program(string password)
        {
            this.password = password;
        }

        public static int Main(string[] args)
        {
            return args.Length < 3 ? 2 : new Program(args[2]).Run(args[0], args[1]);
        }

        private int Run(string host, string user)
        {
            var registered = new ManualResetEvent(false);
            var server = new Server(new TcpServerSettings(IPAddress.Loopback, 0));
            int port = server.Port;
            server.RegisterCallee(this);
            server.OnRegister += (s, name) => { if (name == "IRDPClientProxy") registered.Set(); };

            var sandbox = Process.Start("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "FreeRDPSandboxed.dll")}\" {port} {ipcId}");
            if (!registered.WaitOne(30000))
                return Fail("the sandbox did not register IRDPClientProxy", sandbox);

            var rdp = server.InstanciateProxy<IRDPClientProxy>();
            rdp.Configuration = new RDPConfiguration
            {
                Host = host, Username = user, UseNLA = true, RedirectClipboard = true, ScreenSizingMode = RDPScreenSizingMode.DynamicResolution
            };
            rdp.Width = width;
            rdp.Height = height;
            var result = rdp.Connect();
            Console.WriteLine($"connect: {(result.Succesful ? "ok" : "failed, error 0x" + result.ErrorCode.ToString("X"))}");
            if (!result.Succesful)
                return Fail("not connected", sandbox);

            frame = SharedMemoryBuffer.NewInstanceRead(ipcId, width * height * 4);
            rdp.StartUpdateProcess();
            bool ok = Await("region 0,0 640x480") && Await("cursor set");

            rdp.SendKeyboardInput(38u, true);
            rdp.SendKeyboardInput(38u, false);
            ok &= Await("region 4,4 8x16");
            rdp.SendMouseInput(RDPConstants.PTRFLAGS_LBUTTON | RDPConstants.PTRFLAGS_DOWN, 100, 100);
            rdp.SendMouseInput(RDPConstants.PTRFLAGS_LBUTTON, 100, 100);
            ok &= Await("pixel(100,100)=FFFFFFFF") && Await("cursor freed");
            rdp.SendClipboard("copied on the host");
            ok &= Await("clipboard \"copied on the host\"");
            ok &= rdp.SendMonitorLayout(800, 600) && Await("region 0,0 800x600");

            rdp.Disconnect();
            ok &= Await("disconnection completed");
            server.Close();
            ok &= sandbox.WaitForExit(30000);
            Console.WriteLine($"sandbox exit code: {(sandbox.HasExited ? sandbox.ExitCode : -1)}");
            return ok && sandbox.ExitCode == 0 ? 0 : 1;
        }

        private int Fail(string why, Process sandbox)
        {
            Console.WriteLine("failed: " + why);
            if (!sandbox.HasExited)
                sandbox.Kill();
            return 1;
        }

        private bool Await(string what)
        {
            while (!seen.Contains(what))
            {
                if (!changed.WaitOne(10000))
                {
                    Console.WriteLine("not seen: " + what);
                    return false;
                }
            }
            return true;
        }

        private void Saw(string what)
        {
            Console.WriteLine(what);
            lock (this)
                seen += what + "\n";
            changed.Set();
        }

        public bool OnAuthentication(ref string username, ref string password, ref string domain)
        {
            Saw($"authentication asked for user {username}");
            password = this.password;
            return true;
        }

        public void OnRegionUpdated(int x, int y, int width, int height)
        {
            int px = x + width / 2, py = y + height / 2;
            uint pixel = (uint)Marshal.ReadInt32(frame.Handle, (py * this.width + px) * 4);
            Saw($"region {x},{y} {width}x{height} pixel({px},{py})={pixel:X8}");
        }

        public void OnDesktopSizeChanged(int width, int height)
        {
            frame?.Dispose();
            frame = SharedMemoryBuffer.NewInstanceRead(ipcId, width * height * 4);
            this.width = width;
            this.height = height;
            Saw($"desktop size {width}x{height}");
        }

        public void OnNewCursor(long id, long data, uint x, uint y, uint w, uint h, uint hotX, uint hotY)
        {
            var image = SharedMemoryBuffer.NewInstanceRead(id.ToString(), (int)(w * h * 4));
            Saw($"cursor new {w}x{h} hotspot {hotX},{hotY} first pixel {(uint)Marshal.ReadInt32(image.Handle):X8}");
            image.Dispose();
        }

        public void OnSetCursor(long id) => Saw("cursor set");

        public long OnFreeCursor(long id)
        {
            Saw("cursor freed");
            return 0;
        }

        public void OnDefaultCursor() => Saw("cursor default");

        public void OnServerClipboard(string text) => Saw($"clipboard \"{text}\"");

        public void OnErrorCodeReceived(int code) => Saw($"error code 0x{code:X}");

        public void OnDisconnectionCompleted() => Saw("disconnection completed");
    }
}

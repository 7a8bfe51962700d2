/*
 * Adapts an RDPSession for the RPC client. The constructor installs a delegate for each session
 * callback, and each delegate forwards the event to a server proxy obtained through the RPC
 * client. The public members pass requests straight to the session. Cursor images are copied out
 * of native memory into shared memory buffers keyed by cursor id. Those buffers stay in the
 * cursors dictionary until the matching free callback disposes them and hands the native pointer
 * back to the session.
 */
using Daldevel.NativeSessions;
using Daldevel.Rpc.Rpc;
using RDPIPCProxies;
using Gdk;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FreeRDPSandboxed
{
    public class ClientProxy : IRDPClientProxy
    {
        private readonly RDPSession rdpSession;
        private readonly Daldevel.Rpc.Rpc.Client rpcClient;

        /// <summary>
        /// Null until the ServerProxy getter first runs; from then on it holds the instance
        /// returned by the RPC client for all later callbacks.
        /// </summary>
        private IRDPServerProxy serverProxy;

        /// <summary>
        /// Maps a cursor id to its shared memory buffer and native pixel pointer, from creation
        /// until OnFreeCursor removes the entry.
        /// </summary>
        private readonly Dictionary<long, RDPCursor> cursors = new Dictionary<long, RDPCursor>();

        private IRDPServerProxy ServerProxy
        {
            get { return serverProxy ?? (serverProxy = rpcClient.InstanciateProxy<RDPServerProxyImplementation>()); }
        }

        public ClientProxy(RDPSession rdpSession, Client client)
        {
            this.rdpSession = rdpSession;
            this.rpcClient = client;

            this.rdpSession.OnAuthentication = new OnAuthentication(OnAuthenticateCallback);
            this.rdpSession.VerifyCertificate = new VerifyCertificate(VerifyCertificateCallback);
            this.rdpSession.OnDisconnectionCompleted = new OnDisconnectionCompleted(DisconnectionCompletedCallback);
            this.rdpSession.OnRegionUpdated = new RegionUpdated(RegionUpdatedCallback);
            this.rdpSession.OnDesktopSizeChanged = new DesktopSizeChanged(DesktopSizeChangedCallback);
            this.rdpSession.ServerClipboardChanged = new ServerClipboardChanged(ClipboardUpdateCallback);
            // The error callback is added with += while every other callback here is assigned,
            // replacing whatever delegate the session held.
            this.rdpSession.ErrorCodeReceived += new ErrorCodeReceived(ErrorCodeReceivedCallback);

            this.rdpSession.OnNewCursor = new OnNewCursor(OnNewCursor);
            this.rdpSession.OnFreeCursor = new OnFreeCursor(OnFreeCursor);
            this.rdpSession.OnSetCursor = new OnSetCursor(OnSetCursor);
            this.rdpSession.OnDefaultCursor = new OnDefaultCursor(OnDefaultCursor);
        }

        public RDPConfiguration Configuration
        {
            get { return rdpSession.Configuration; }
            set { rdpSession.Configuration = value; }
        }

        public int Height
        {
            get { return rdpSession.Height; }
            set { rdpSession.Height = value; }
        }

        public bool IsRunning
        {
            get { return rdpSession.IsRunning; }
        }

        public int Width
        {
            get { return rdpSession.Width; }
            set { rdpSession.Width = value; }
        }

        public RDPConnectionResult Connect()
        {
            return rdpSession.Connect();
        }

        public void Disconnect()
        {
            rdpSession.Disconnect();
        }

        public void SendClipboard(string text)
        {
            rdpSession.SendClipboard(text);
        }

        public bool SendFocusInEvent(short toggleStates)
        {
            return rdpSession.SendFocusInEvent(toggleStates);
        }

        public void SendKeyboardInput(Key key, ModifierType state, uint keyValue, ushort hardwareKeycode, bool down)
        {
            rdpSession.SendKeyboardInput(key, state, keyValue, hardwareKeycode, down);
        }

        public void SendKeyboardInput(uint scanCode, int flags)
        {
            rdpSession.SendKeyboardInput(scanCode, flags);
        }

        public void SendKeyboardInput(uint hardwareKeycode, bool down)
        {
            rdpSession.SendKeyboardInput(hardwareKeycode, down);
        }

        public void SendKeyboardInput(char unicodeChar)
        {
            rdpSession.SendKeyboardInput(unicodeChar);
        }

        public void SendMouseInput(int flags, int x, int y)
        {
            rdpSession.SendMouseInput(flags, x, y);
        }

        public bool SendMonitorLayout(uint width, uint height)
        {
            return rdpSession.SendMonitorLayout(width, height);
        }

        public void StartUpdateProcess()
        {
            rdpSession.StartUpdateProcess();
        }

        private void ClipboardUpdateCallback(string text)
        {
            ServerProxy.OnServerClipboard(text);
        }

        private void DesktopSizeChangedCallback(int width, int height)
        {
            ServerProxy.OnDesktopSizeChanged(width, height);
        }

        private void DisconnectionCompletedCallback()
        {
            ServerProxy.OnDisconnectionCompleted();
        }

        private void ErrorCodeReceivedCallback(int code)
        {
            ServerProxy.OnErrorCodeReceived(code);
        }

        private void OnNewCursor(long id, IntPtr data, uint x, uint y, uint w, uint h, uint hotX, uint hotY)
		{
			// Four bytes per pixel: a 32 by 32 cursor gives 32 * 32 * 4 = 4096 bytes; w * h is
			// multiplied as uint before the int cast.
			int size = (int)(w * h) * 4;
			byte[] buffer = new byte[size];
			// The shared memory name is the cursor id as decimal text, so id 7 gives "7".
			IMemoryBuffer memoryBuffer = SharedMemoryBuffer.NewInstanceCreate(id.ToString(), size);
            // Pixels go from native memory to the managed array to shared memory, in that order,
            // all before the server proxy is notified below.
            Marshal.Copy(data, buffer, 0, size);
            Marshal.Copy(buffer, 0, memoryBuffer.Handle, size);
			var rdpCursor = new RDPCursor() { buffer = memoryBuffer, data = data };
			// Kept so OnFreeCursor can later dispose the buffer and return the native pointer.
			cursors[id] = rdpCursor;
			// The native pointer is sent as a plain 64-bit number, so the remote side receives the
			// address, not the pixels.
			ServerProxy.OnNewCursor(id, data.ToInt64(), x, y, w, h, hotX, hotY);
        }

        private IntPtr OnFreeCursor(long id)
        {
			IntPtr x = IntPtr.Zero;
			// The server proxy is told to free the cursor before the local entry is examined, and
			// its returned value is not used.
			ServerProxy.OnFreeCursor(id);
            if (cursors.ContainsKey(id))
            {
                RDPCursor c = cursors[id];
                c.buffer.Dispose();
                x = c.data;
                cursors.Remove(id);
            }

			// Returns the native pointer recorded at creation, or IntPtr.Zero when the id was
			// never stored or was already freed.
			return x;
        }

        private void OnSetCursor(long id)
        {
            ServerProxy.OnSetCursor(id);
        }

        private void OnDefaultCursor()
        {
            ServerProxy.OnDefaultCursor();
        }

        private void RegionUpdatedCallback(int x, int y, int width, int height)
        {
            ServerProxy.OnRegionUpdated(x, y, width, height);
        }

        private bool OnAuthenticateCallback(ref string username, ref string password, ref string domain)
        {
            // The ref arguments pass through to the proxy, so values it writes back replace the
            // session's username, password and domain.
            return ServerProxy.OnAuthentication(ref username, ref password, ref domain);
        }

        private int VerifyCertificateCallback(IntPtr data, int size)
        {
            // Decodes exactly size bytes of UTF-8 from the native pointer and maps the proxy's
            // bool answer to 1 or 0 for the session.
            return ServerProxy.OnVerifyCertificate(Marshal.PtrToStringUTF8(data, size)) ? 1 : 0;
        }
    }
}

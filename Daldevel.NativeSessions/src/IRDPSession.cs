/*
 * Declares the members of an RDP session: size, a running flag, configuration, and a frame memory
 * buffer. It also has callback properties for authentication, cursor, disconnection, desktop-size,
 * region, clipboard and error events. Its methods connect, run updates, send keyboard, mouse,
 * focus, clipboard and monitor-layout input, and disconnect.
 */
using Gdk;

namespace Daldevel.NativeSessions
{
    public interface IRDPSession
    {
        int Height { get; set; }
        bool IsRunning { get; }
        int Width { get; set; }

        IMemoryBuffer MemoryBuffer { get; }
        RDPConfiguration Configuration { get; set; }
        OnAuthentication OnAuthentication { get; set; }
        OnDefaultCursor OnDefaultCursor { get; set; }
        OnDisconnectionCompleted OnDisconnectionCompleted { get; set; }
        DesktopSizeChanged OnDesktopSizeChanged { get; set; }
        OnFreeCursor OnFreeCursor { get; set; }
        ErrorCodeReceived ErrorCodeReceived { get; set; }
        OnNewCursor OnNewCursor { get; set; }
        OnSetCursor OnSetCursor { get; set; }
        RegionUpdated OnRegionUpdated { get; set; }
        /// <summary>
        /// Write-only, so callers can install the clipboard handler but cannot read it back.
        /// </summary>
        ServerClipboardChanged ServerClipboardChanged { set; }

        void Disconnect();
        void StartUpdateProcess();

        bool SendFocusInEvent(short toggleStates);
        void SendKeyboardInput(Key key, ModifierType state, uint keyValue, ushort hardwareKeycode, bool down);
        void SendKeyboardInput(uint scanCode, int flags); // Allows for/requires boolean bitwise opertators from the caller.
        void SendKeyboardInput(uint hardwareKeycode, bool down);
        void SendKeyboardInput(char unicodeChar); // Experimental.
        void SendMouseInput(int flags, int x, int y);
        void SendClipboard(string text); //Update the remote clipboard.
        bool SendMonitorLayout(uint width, uint height);

        RDPConnectionResult Connect();
    }
}

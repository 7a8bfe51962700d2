/*
 * Lists what the host can ask of the RDP session: read or set its configuration and size, check
 * whether it runs, connect or disconnect, start updates, and pass on keyboard, mouse, focus,
 * clipboard and monitor-layout input.
 */
using Daldevel.NativeSessions;
using Gdk;

namespace RDPIPCProxies
{
    /// <summary>
    /// The sandboxed RDP session as its host calls it over RPC.
    /// </summary>
    public interface IRDPClientProxy
    {
        RDPConfiguration Configuration { get; set; }
        int Height { get; set; }
        bool IsRunning { get; }
        int Width { get; set; }

        RDPConnectionResult Connect();
        void Disconnect();
        void SendClipboard(string text);
        bool SendFocusInEvent(short toggleStates);
        /// <summary>
        /// The four SendKeyboardInput overloads differ in how a key arrives: as a GDK key with
        /// modifiers, a scan code with flags, a hardware keycode, or one character.
        /// </summary>
        void SendKeyboardInput(Key key, ModifierType state, uint keyValue, ushort hardwareKeycode, bool down);
        void SendKeyboardInput(uint scanCode, int flags);
        void SendKeyboardInput(uint hardwareKeycode, bool down);
        void SendKeyboardInput(char unicodeChar);
        void SendMouseInput(int flags, int x, int y);
        bool SendMonitorLayout(uint width, uint height);
        void StartUpdateProcess();
    }
}

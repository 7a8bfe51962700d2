/*
 * Declares a VNC session: configuration, read-only size, running flag and frame buffer, and
 * set-only handlers for size, region, clipboard and certificate events. It also has methods to
 * connect, cancel, run updates, disconnect and send input.
 */
namespace Daldevel.NativeSessions
{
    public interface IVNCSession
    {
        VNCConfiguration Configuration { get; set; }
        DesktopSizeChanged DesktopSizeChanged { set; }
        int Height { get; }
        bool IsRunning { get; }
        IMemoryBuffer MemoryBuffer { get; }
        RegionUpdated RegionUpdated { set; }
        ServerClipboardChanged ServerClipboardChanged { set; }
        VerifyCertificate VerifyCertificate { set; }
        int Width { get; }

        void Cancel();
        int Connect();
        void Disconnect();
        void StartUpdateProcess();

        void SendClipboard(string text);
        void SendKeyboardInput(uint keycode, bool down);
        void SendMouseInput(int flags, int x, int y);
    }
}

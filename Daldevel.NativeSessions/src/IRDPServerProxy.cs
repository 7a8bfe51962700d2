namespace Daldevel.NativeSessions
{
    /// <summary>
    /// What the sandboxed session reports to its host over RPC. Wire name "IRDPServerProxy": no
    /// [Rpc] rename and no base interface.
    /// </summary>
    public interface IRDPServerProxy
    {
        void OnDisconnectionCompleted();
        void OnRegionUpdated(int x, int y, int width, int height);
        bool OnAuthentication(ref string username, ref string password, ref string domain);
        bool OnVerifyCertificate(string certificate);
        void OnDesktopSizeChanged(int width, int height);
        void OnErrorCodeReceived(int code);
        void OnServerClipboard(string text);
        void OnNewCursor(long id, long data, uint x, uint y, uint w, uint h, uint hotX, uint hotY);
        long OnFreeCursor(long id);
        void OnSetCursor(long id);
        void OnDefaultCursor();
    }
}

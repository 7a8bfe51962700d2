namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Six sound hook values; Local, declared first, is the zero default.
    /// </summary>
    public enum SoundHook
    {
        Local,
        LocalToRemote,
        Playback,
        RemoteClient,
        RemoteMachine,
        Unload
    }
}

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Three playback modes: Lossless zero, LowBandWidth one, PredictedBandWidth two.
    /// </summary>
    public enum RDPVideoPlaybackMode
    {
        Lossless,
        LowBandWidth,
        PredictedBandWidth
    }
}

namespace Daldevel.RemoteDesktopManager.Utils
{
    /// <summary>The processor architecture reported with the analytics events.</summary>
    public enum ArchitectureType
    {
        X86,
        X64,
        Arm,
        Arm64
    }
}

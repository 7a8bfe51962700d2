namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// In the order of the choices of the version management prompt, which returns the index of the choice.
    /// </summary>
    public enum VersionManagementConfiguration
    {
        KeepUsingTheClientVersion,
        UseTheVersionWhenFirstConnected,
        AlwaysUseTheLatestVersionAuto,
        ManualUpgrade
    }
}

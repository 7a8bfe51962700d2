namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum VersionManagementConfiguration
    {
        AlwaysUseTheLatestVersionAuto,
        KeepUsingTheClientVersion,
        ManualUpgrade,
        UseTheVersionWhenFirstConnected
    }
}

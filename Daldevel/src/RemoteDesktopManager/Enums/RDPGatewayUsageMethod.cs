namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Values are the .rdp "gatewayusagemethod" numbers.
    /// </summary>
    public enum RDPGatewayUsageMethod
    {
        Never = 0,
        Always = 1,
        DetectedSettings = 2,
        Default = 3,
        Direct = 4,
        AutoDetect = DetectedSettings,
        Enable = Always
    }
}

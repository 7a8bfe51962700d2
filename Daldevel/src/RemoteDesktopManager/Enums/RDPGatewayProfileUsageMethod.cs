namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Values are the .rdp "gatewayprofileusagemethod" numbers.
    /// </summary>
    public enum RDPGatewayProfileUsageMethod
    {
        FromConnection = 0,
        ExplicitlyConfigured = 1,
        Specific = ExplicitlyConfigured,
        UseGatewaySettings = ExplicitlyConfigured
    }
}

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Four gateway credential sources; AccessToken, declared first, is the zero default.
    /// </summary>
    public enum RDPGatewayCredentialsSource
    {
        AccessToken,
        NoPromptSSPSCAPI,
        Password,
        SmartCard
    }
}

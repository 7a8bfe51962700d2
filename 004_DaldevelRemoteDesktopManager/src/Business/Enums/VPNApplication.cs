namespace Daldevel.RemoteDesktopManager.Business
{
    public enum VPNApplication
    {
        AutoReconnect,
        ChecPointMobileDesktop,
        Connection,
        CustomScript,
        DaldevelGateway,
        ExistingSSH,
        ExistingSession,
        MicrosoftVPN,
        Modem,
        MySQLSSH,
        OpenVPNAccessServer,
        OpenVpn,
        SamePlatformGateway,
        Serial,
        Session,
        Telnet,
        Viscosity,
        WebFile,
        WindowsNamedPipe
    }
}

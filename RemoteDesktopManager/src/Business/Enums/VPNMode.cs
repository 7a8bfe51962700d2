/*
 * Fifteen VPN modes numbered 0 to 14; None is 0 and the default, Inherit is 5, StrongSwan is 14.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum VPNMode
    {
        None,
        ExistingGateway,
        ExistingSSH,
        HostnameThenFqdn,
        IfBoundToJumpHost,
        Inherit,
        InjectWin32,
        InjectWin32AsAdmin,
        JumpHost,
        MultipleHostnameThenFqdn,
        NativeSsh,
        NetworkInterfaceUp,
        ScriptIsDown,
        ScriptOrNetworkInterfaceIsDown,
        StrongSwan
    }
}

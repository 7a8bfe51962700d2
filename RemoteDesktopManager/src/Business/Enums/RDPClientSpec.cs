/*
 * Four client specs numbered 0 to 3; RDP8 is 0, VersionAuto is 3.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum RDPClientSpec
    {
        RDP8,
        RDPClient7Winxp,
        RDPClient8_W8,
        VersionAuto
    }
}

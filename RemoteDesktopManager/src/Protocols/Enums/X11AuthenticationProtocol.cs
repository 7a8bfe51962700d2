/*
 * Names two X11 authorization protocols, plus a default choice.
 */
namespace Daldevel.Protocols
{
    public enum X11AuthenticationProtocol
    {
        Default,
        MIT_Magic_Cookie_1,
        XDM_AUTHORIZATION_1
    }
}

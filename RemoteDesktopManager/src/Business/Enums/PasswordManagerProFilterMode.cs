/*
 * Two filter modes; Wildcards is 0 and the default, PreferName is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum PasswordManagerProFilterMode
    {
        Wildcards,
        PreferName
    }
}

/*
 * Two redirection types; Host is 0 and the default, LMSRedirection is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum IntelAMTKVMRedirectionType
    {
        Host,
        LMSRedirection
    }
}

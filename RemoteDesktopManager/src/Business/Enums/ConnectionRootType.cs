/*
 * Three root types; None is 0 and so the default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ConnectionRootType
    {
        None,
        CredentialRepository,
        SessionTool
    }
}

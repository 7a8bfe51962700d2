/*
 * Two SSH engines; SSHNet is 0 and therefore the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum SSHEngine
    {
        SSHNet,
        CSharpSSH
    }
}

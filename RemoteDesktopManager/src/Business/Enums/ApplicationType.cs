/*
 * Five application kinds numbered 0 to 4; Agent is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ApplicationType
    {
        Agent,
        HubImporter,
        RemoteDesktopManager,
        RemoteDesktopManagerLauncher,
        RemoteDesktopManagerXE
    }
}

/*
 * Two locations; Local is 0 and the default, DataFolder is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum RepositoryLocation
    {
        Local,
        DataFolder
    }
}

/*
 * The outcome of a batch action on one entry, as BatchActionResult.Status records it.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum BatchActionResultStatus
    {
        Success,
        Failed,
        Error
    }
}

/*
 * Two ping modes; AfterConnectionAttempt is 0 and thus the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum PingConnectionMode
    {
        AfterConnectionAttempt,
        UpdateEveryBeatWhenSelected
    }
}

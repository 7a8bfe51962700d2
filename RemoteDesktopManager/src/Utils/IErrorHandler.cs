using Daldevel.Analytics;

namespace Daldevel.RemoteDesktopManager.Utils
{
    /// <summary>Receives the errors the analytics client meets while sending.</summary>
    public interface IErrorHandler
    {
        void HandleError(AnalyticsException ex);
    }
}

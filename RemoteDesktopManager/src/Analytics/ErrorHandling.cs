using System;
using Daldevel.RemoteDesktopManager.Utils;

namespace Daldevel.Analytics.ErrorHandling
{
    /// <summary>
    /// Reports an analytics failure to the configured error handler: the client never throws
    /// to its caller.
    /// </summary>
    public static class AnalyticsErrorReporter
    {
        public static void Report(AnalyticsConfiguration configuration, Exception exception)
        {
            var analyticsException = exception as AnalyticsException ?? new AnalyticsException(exception.Message, exception);
            configuration?.ErrorHandler?.HandleError(analyticsException);
        }
    }
}

using System;

namespace Daldevel.Analytics
{
    /// <summary>A failure of the analytics client (refused endpoint, network, answer).</summary>
    public class AnalyticsException : Exception
    {
        public AnalyticsException(string message)
            : base(message)
        {
        }

        public AnalyticsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

using System;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    public static class ValidationHelper
    {
        /// <summary>True for an absolute http or https address with a host.</summary>
        public static bool IsValidWebUrl(string value)
        {
            return !string.IsNullOrWhiteSpace(value)
                && Uri.TryCreate(value.Trim(), UriKind.Absolute, out var uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && !string.IsNullOrEmpty(uri.Host);
        }
    }
}

using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// User names with a domain, written "DOMAIN\user" or "user@domain".
    /// </summary>
    public static class DomainManager
    {
        public static bool ContainsDomain(string userName)
        {
            // True only when one of the two forms is recognized, so "bob@" or "@corp" count as
            // having no domain.
            return SplitDomainAndUserName(userName, out _, out _);
        }

        public static bool SplitDomainAndUserName(string userName, out string splitUserName, out string splitDomain)
        {
            // These defaults are what callers get whenever the method returns false: the whole
            // name (empty for null) as user, and an empty domain.
            splitUserName = userName ?? string.Empty;
            splitDomain = string.Empty;
            if (string.IsNullOrEmpty(userName))
            {
                return false;
            }

            // The backslash form is checked before '@', and the first backslash splits, so
            // "CORP\a\b" gives domain "CORP" and user "a\b".
            int backslash = userName.IndexOf('\\');
            // A leading backslash such as "\bob" is not taken as a domain, and the name falls
            // through to the '@' check.
            if (backslash > 0)
            {
                splitDomain = userName.Substring(0, backslash);
                splitUserName = userName.Substring(backslash + 1);
                return true;
            }

            int at = userName.LastIndexOf('@');
            // '@' needs text on both sides; otherwise the name keeps the defaults set above.
            if (at > 0 && at < userName.Length - 1)
            {
                splitUserName = userName.Substring(0, at);
                splitDomain = userName.Substring(at + 1);
                return true;
            }

            return false;
        }

        public static string GetDomain(string userName)
        {
            // Empty when the name carries no domain.
            SplitDomainAndUserName(userName, out _, out string domain);
            return domain;
        }

        public static string TrimDomain(string userName)
        {
            // The name comes back unchanged when it has no domain, and empty for null.
            SplitDomainAndUserName(userName, out string user, out _);
            return user;
        }

        public static string GetUserFullName(string domain, string userName)
        {
            // A name that already has a domain is kept as is, even if it differs from the given
            // one: ("CORP", "bob") gives "CORP\bob", but ("CORP", "bob@other") gives "bob@other".
            if (string.IsNullOrEmpty(domain) || ContainsDomain(userName))
            {
                return userName ?? string.Empty;
            }

            return domain + "\\" + userName;
        }

        /// <summary>
        /// Same as GetUserFullName, with the arguments in the opposite order.
        /// </summary>
        public static string EnsureDomain(string userName, string domain)
        {
            return GetUserFullName(domain, userName);
        }

        /// <summary>
        /// Rewrites the user name in the entry's format: its UPN or e-mail when the format names
        /// one, otherwise DOMAIN\user with the entry's domain (the user's own domain when it has none).
        /// </summary>
        public static string ReplaceDomain(string userName, string domain, string email, string upn, ConnectionUserNameFormat format)
        {
            if (format == ConnectionUserNameFormat.NoConversion || string.IsNullOrEmpty(userName))
            {
                return userName;
            }

            string formatName = format.ToString();
            if (formatName.Contains("UPN") && !string.IsNullOrEmpty(upn))
            {
                return upn;
            }

            if (formatName.Contains("Email") && !string.IsNullOrEmpty(email))
            {
                return email;
            }

            SplitDomainAndUserName(userName, out string user, out string ownDomain);
            string useDomain = string.IsNullOrEmpty(domain) ? ownDomain : domain;
            // When neither the entry nor the name has a domain, the bare user name is returned.
            return string.IsNullOrEmpty(useDomain) ? user : useDomain + "\\" + user;
        }
    }
}

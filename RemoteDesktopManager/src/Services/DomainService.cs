/*
 * Forwards user-name and domain helpers to DomainManager without keeping state; every result,
 * including the split parts, comes back from the manager unchanged.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class DomainService : IDomainService
    {
        public string ServiceName => nameof(DomainService);

        public bool ContainsDomain(string username)
        {
            return DomainManager.ContainsDomain(username);
        }

        public string EnsureDomain(string userName, string domain)
        {
            return DomainManager.EnsureDomain(userName, domain);
        }

        public string GetDomain(string userName)
        {
            return DomainManager.GetDomain(userName);
        }

        public string GetUserFullName(string domain, string username)
        {
            return DomainManager.GetUserFullName(domain, username);
        }

        /// <summary>
        /// The out parameters are passed straight to the manager, so whatever it assigns lands
        /// directly in the caller's variables alongside the returned flag.
        /// </summary>
        public bool SplitDomainAndUserName(string userName, out string splitUserName, out string splitDomain)
        {
            return DomainManager.SplitDomainAndUserName(userName, out splitUserName, out splitDomain);
        }

        public string TrimDomain(string userName)
        {
            return DomainManager.TrimDomain(userName);
        }
    }
}

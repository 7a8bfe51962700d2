/*
 * Defines helpers over user-name strings that may carry a domain: testing for, adding, extracting,
 * splitting and trimming it. It also looks up a full name by domain and user.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered DomainService.
    /// </summary>
    public interface IDomainService : IService
    {
        bool ContainsDomain(string username);
        string EnsureDomain(string userName, string domain);
        string GetDomain(string userName);
        string GetUserFullName(string domain, string username);
        /// <summary>
        /// Both out parameters are assigned on every return, whatever the bool result.
        /// </summary>
        bool SplitDomainAndUserName(string userName, out string splitUserName, out string splitDomain);
        string TrimDomain(string userName);
    }
}


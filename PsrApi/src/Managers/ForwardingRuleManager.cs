using System.Collections.Generic;
using System.Threading.Tasks;
using PsrApi.Data;

namespace PsrApi.Managers
{
    /// <summary>
    /// Thin pass-through to the service client; rules are stored and validated on the server side.
    /// </summary>
    public class ForwardingRuleManager : BaseManager
    {
        internal ForwardingRuleManager(PsrApi psrApi) : base(psrApi)
        {
        }

        /// <summary>
        /// Adds a forwarding rule to the database
        /// </summary>
        /// <param name="rule">The rule</param>
        /// <returns></returns>
        public Task<PsrForwardingRule> AddForwardingRule(PsrForwardingRule rule)
        {
            // Returns the stored rule as the server saved it, which may differ from the instance
            // passed in.
            return _psrApi.ServiceClient.AddForwardingRule(rule);
        }

        /// <summary>
        /// Updates a forwarding rule in the database
        /// </summary>
        /// <param name="rule">The rule</param>
        /// <returns></returns>
        public Task<PsrForwardingRule> UpdateForwardingRule(PsrForwardingRule rule)
        {
            return _psrApi.ServiceClient.UpdateForwardingRule(rule);
        }

        /// <summary>
        /// Deletes a forwarding rule from the database
        /// </summary>
        /// <param name="rule">The rule</param>
        /// <returns></returns>
        public Task DeleteForwardingRule(PsrForwardingRule rule)
        {
            // The whole rule object is passed, not only its id.
            return _psrApi.ServiceClient.DeleteForwardingRule(rule);
        }

        /// <summary>
        /// Gets all forwarding rules from the database
        /// </summary>
        /// <returns></returns>
        public Task<IEnumerable<PsrForwardingRule>> GetForwardingRuleList()
        {
            return _psrApi.ServiceClient.GetForwardingRuleList();
        }
    }
}

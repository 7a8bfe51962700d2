/*
 * Exposes KeywordsManager's two keyword lookups through IKeywordsService, forwarding both
 * overloads without keeping any state.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class KeywordsService : IKeywordsService
    {
        public string ServiceName
        {
            get
            {
                return nameof(KeywordsService);
            }
        }

        public Keyword[] GetKeywords(string currentKeywords)
        {
            return KeywordsManager.GetKeywords(currentKeywords);
        }

        /// <summary>
        /// The overload taking connections returns a SortableBindingList instead of an array; both
        /// pass currentKeywords through unchanged.
        /// </summary>
        public SortableBindingList<Keyword> GetKeywords(string currentKeywords, Connection[] connections)
        {
            return KeywordsManager.GetKeywords(currentKeywords, connections);
        }
    }
}

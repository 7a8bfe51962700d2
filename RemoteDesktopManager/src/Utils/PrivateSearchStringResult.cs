using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.Utils
{
    /// <summary>The private-vault entries a search string matched.</summary>
    public class PrivateSearchStringResult
    {
        public PrivateSearchStringResult(string searchString, Connection[] matches)
        {
            SearchString = searchString;
            Matches = matches ?? new Connection[0];
        }

        public string SearchString { get; }

        public Connection[] Matches { get; }

        /// <summary>The matched entry's ID: the only match, else the one the user picks (or the first when not to prompt); null without a match.</summary>
        public string GetConnectionID(bool promptIfSeveral = true)
        {
            if (Matches.Length == 0)
                return null;

            if (Matches.Length == 1 || !promptIfSeveral)
                return Matches[0].ID.ToString();

            Connection selected = UIService.SelectCredential(null, Matches, null, true, true, false, true, true, true);
            return selected?.ID.ToString();
        }
    }
}

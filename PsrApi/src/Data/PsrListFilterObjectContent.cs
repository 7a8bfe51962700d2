/*
 * String search with tag, exact-match and organisation-unit options, plus an extended search term
 * that also feeds Ident.
 */
namespace PsrApi.Data
{
    public class PsrListFilterObjectContent : PsrListFilterObjectByString
    {
        public bool SearchTags { get; set; }

        public bool ExactSearch { get; set; }

        public bool SearchOrganisationUnits { get; set; }

        private string _extendedSearch;
        public string ExtendedSearch
        {
            get { return _extendedSearch; }
            // The order of setting matters: Search "a" then ExtendedSearch "b" gives Ident
            // "ab_ident", but setting Search afterwards resets it to "a_ident".
            set { _extendedSearch = value; Ident = Search + _extendedSearch + "_ident"; }
        }
    }
}

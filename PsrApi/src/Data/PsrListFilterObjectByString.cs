/*
 * Setting Search also sets Ident to Search plus "_ident"; a null Search gives "_ident".
 */
namespace PsrApi.Data
{
    public abstract class PsrListFilterObjectByString : PsrListFilterObject
    {
        private string _search;
        public string Search
        {
            get { return _search; }
            set { _search = value; Ident = _search + "_ident"; }
        }
    }
}

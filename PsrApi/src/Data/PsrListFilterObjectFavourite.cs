/*
 * Filter on the favourite flag; Ident becomes "True" or "False" when it is set.
 */
namespace PsrApi.Data
{
    public class PsrListFilterObjectFavourite : PsrListFilterObject
    {
        private bool _isFavourite;
        public bool Favourite
        {
            get { return _isFavourite; }
            set { _isFavourite = value; Ident = _isFavourite.ToString(); }
        }
    }
}

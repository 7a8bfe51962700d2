/*
 * Filter on the tag flag; Ident becomes "True" or "False" when it is set.
 */
namespace PsrApi.Data
{
    public class PsrListFilterObjectHasTag : PsrListFilterObject
    {
        private bool _hasTag;
        public bool HasTag
        {
            get { return _hasTag; }
            set { _hasTag = value; Ident = _hasTag.ToString(); }
        }
    }
}

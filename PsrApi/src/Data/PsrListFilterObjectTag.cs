/*
 * Filter on one tag. Ident becomes the tag's Id, and assigning null keeps the previous Ident.
 */
namespace PsrApi.Data
{
    public class PsrListFilterObjectTag : PsrListFilterObject
    {
        private PsrTag _tag;
        public PsrTag Tag
        {
            get { return _tag; }
            set
            {
                _tag = value;
                if (_tag != null)
                    Ident = _tag.Id.ToString();
            }
        }
    }
}

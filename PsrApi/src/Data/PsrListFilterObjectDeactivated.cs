/*
 * Filter on the deactivated flag; Ident becomes "True" or "False" when it is set.
 */
namespace PsrApi.Data
{
    public class PsrListFilterObjectDeactivated : PsrListFilterObject
    {
        private bool _isDeactivated;
        public bool IsDeactivated
        {
            get { return _isDeactivated; }
            set { _isDeactivated = value; Ident = _isDeactivated.ToString(); }
        }
    }
}

/*
 * Filter on the lock flag; Ident becomes "True" or "False" when it is set.
 */
namespace PsrApi.Data
{
    public class PsrListFilterObjectHasLock : PsrListFilterObject
    {
        private bool _hasLock;
        public bool HasLock
        {
            get { return _hasLock; }
            set { _hasLock = value; Ident = _hasLock.ToString(); }
        }
    }
}

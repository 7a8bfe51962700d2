/*
 * Filter on one form container. Ident becomes the container's Id, and assigning null keeps the
 * previous Ident.
 */
namespace PsrApi.Data
{
    public class PsrListFilterObjectForm : PsrListFilterObject
    {
        private PsrContainer _form;
        public PsrContainer Form
        {
            get { return _form; }
            set
            {
                _form = value;
                if (_form != null)
                    Ident = _form.Id.ToString();
            }
        }
    }
}

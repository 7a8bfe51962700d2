/*
 * Filter object for one application type. Setting it also sets Ident to the enum's name, so Ident
 * tracks the selection.
 */
using PsrApi.Data.Enums;

namespace PsrApi.Data
{
    public class PsrListFilterObjectApplicationType : PsrListFilterObject
    {
        private PsrApplicationType _applicationType;
        public PsrApplicationType ApplicationType
        {
            get { return _applicationType; }
            set { _applicationType = value; Ident = _applicationType.ToString(); }
        }
    }
}

/*
 * Filter object for one trigger read type; its setter keeps Ident equal to the type's name.
 */
namespace PsrApi.Data
{
    public class PsrListFilterObjectTriggerRead : PsrListFilterObject
    {
        private PsrListFilterObjectTriggerReadType _readType;
        public PsrListFilterObjectTriggerReadType ReadType
        {
            get { return _readType; }
            set { _readType = value; Ident = _readType.ToString(); }
        }
    }
}

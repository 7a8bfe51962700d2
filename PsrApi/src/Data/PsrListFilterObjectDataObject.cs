/*
 * Filter object for one entity object type; its setter keeps Ident equal to the type's name.
 */
using PsrApi.Data.Enums;

namespace PsrApi.Data
{
    public class PsrListFilterObjectDataObject : PsrListFilterObject
    {
        private PsrEntityObjectType _dataObject;
        public PsrEntityObjectType DataObject {
            get { return _dataObject; }
            set { _dataObject = value; Ident = _dataObject.ToString(); }
        }
    }
}

/*
 * Filter object for bindings of an object type and object id with a binding type. Each of the
 * three setters calls SetIdent, which rebuilds Ident from all three values.
 */
using PsrApi.Data.Enums;
using System;

namespace PsrApi.Data
{
    public class PsrListFilterObjectDataBinding : PsrListFilterObject
    {
        private PsrEntityObjectType? _objektType;
        public PsrEntityObjectType? ObjektType
        {
            get { return _objektType; }
            set { _objektType = value; SetIdent(); }
        }

        private Guid? _objectId;
        public Guid? ObjectId
        {
            get { return _objectId; }
            set { _objectId = value; SetIdent(); }
        }

        private PsrListFilterObjectBindingType _bindingsType;
        public PsrListFilterObjectBindingType BindingsType
        {
            get { return _bindingsType; }
            set { _bindingsType = value; SetIdent(); }
        }

        private void SetIdent()
        {
            // A null type and a null id add no text, so with both unset Ident is only the
            // BindingsType name. Otherwise it is the type name, the id and the binding type run
            // together.
            Ident = _objektType.ToString() + _objectId + _bindingsType;
        }
    }
}

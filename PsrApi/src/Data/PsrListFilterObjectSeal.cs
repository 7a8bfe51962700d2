/*
 * Filter on seals by filter type and an optional legitimate id. Both setters rebuild Ident from
 * the two values.
 */
using PsrApi.Data.Enums;
using System;

namespace PsrApi.Data
{
    public class PsrListFilterObjectSeal : PsrListFilterObject
    {
        private PsrListFilterObjectSealType _filterType;
        public PsrListFilterObjectSealType FilterType
        {
            get { return _filterType; }
            set { _filterType = value; SetIdent(); }
        }

        private Guid? _legitimateId;
        public Guid? LegitimateId
        {
            get { return _legitimateId; }
            set { _legitimateId = value; SetIdent(); }
        }

        private void SetIdent()
        {
            // A null id adds no text, so Ident is then only the filter type name.
            Ident = _filterType.ToString() + _legitimateId;
        }
    }
}

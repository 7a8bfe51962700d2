/*
 * Organisation-unit filter settings. The constructor fixes Ident to a constant, so Ident does not
 * vary with the selected unit or the subunit flag.
 */
using System;

namespace PsrApi.Data
{
    public class PsrListFilterObjectOrganisationUnit : PsrListFilterObject
    {
        public PsrListFilterObjectOrganisationUnit()
        {
            Ident = "ListFilterObjectOrganisationUnit";
        }

        public Guid? SelectedOrganisationUnitId { get; set; }

        public bool IncludeSubOrganisationUnit { get; set; }
    }
}

/*
 * Filter group listing organisation-unit type filters. The constructor starts that list empty, and
 * __type holds a string distinct from the other groups.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupOrganisationUnitType : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupOrganisationUnitType";

        public PsrListFilterGroupOrganisationUnitType()
        {
            TypeFilters = new List<PsrListFilterObjectOrganisationUnitType>();
        }

        public List<PsrListFilterObjectOrganisationUnitType> TypeFilters { get; set; }
    }
}

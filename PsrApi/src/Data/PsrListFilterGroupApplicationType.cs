/*
 * Filter group listing application-type filter objects. The constructor gives it an empty list,
 * and __type carries a fixed string for this group kind.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupApplicationType : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupApplicationType";

        public PsrListFilterGroupApplicationType()
        {
            ApplicationTypeFilters = new List<PsrListFilterObjectApplicationType>();
        }

        public List<PsrListFilterObjectApplicationType> ApplicationTypeFilters { get; set; }
    }
}

/*
 * Filter group listing seal filters. The constructor starts the list empty, and __type names this
 * group kind.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupSeal : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupSeal";

        public PsrListFilterGroupSeal()
        {
            SealFilters = new List<PsrListFilterObjectSeal>();
        }

        public List<PsrListFilterObjectSeal> SealFilters { get; set; }
    }
}

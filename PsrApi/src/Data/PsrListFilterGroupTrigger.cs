/*
 * Filter group listing notify trigger reason filters. The constructor starts that list empty, and
 * __type names this group kind.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupTrigger : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupTrigger";

        public PsrListFilterGroupTrigger()
        {
            TriggerFilters = new List<PsrListFilterObjectTrigger>();
        }

        public List<PsrListFilterObjectTrigger> TriggerFilters { get; set; }
    }
}

/*
 * Filter group listing notify trigger type filters. The constructor starts that list empty, and
 * __type holds a string distinct from the other groups.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupTriggerType : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupTriggerType";

        public PsrListFilterGroupTriggerType()
        {
            TriggerTypeFilters = new List<PsrListFilterObjectTriggerType>();
        }

        public List<PsrListFilterObjectTriggerType> TriggerTypeFilters { get; set; }
    }
}

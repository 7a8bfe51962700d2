/*
 * Filter group listing trigger read-state filters. The constructor starts that list empty, and
 * __type holds a string distinct from the other groups.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupTriggerRead : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupTriggerRead";

        public PsrListFilterGroupTriggerRead()
        {
            TriggerRead = new List<PsrListFilterObjectTriggerRead>();
        }

        public List<PsrListFilterObjectTriggerRead> TriggerRead { get; set; }
    }
}

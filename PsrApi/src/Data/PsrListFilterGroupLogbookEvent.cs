/*
 * Filter group listing logbook event filters. The constructor starts that list empty, and __type
 * holds a string distinct from the other groups.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupLogbookEvent : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupLogbookEvent";

        public PsrListFilterGroupLogbookEvent()
        {
            EventFilters = new List<PsrListFilterObjectLogbookEvent>();
        }

        public List<PsrListFilterObjectLogbookEvent> EventFilters { get; set; }
    }
}

/*
 * Filter group listing logbook filter objects. The constructor starts that list empty, and __type
 * names this group kind.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupLogbook : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupLogbook";

        public PsrListFilterGroupLogbook()
        {
            LogbookList = new List<PsrListFilterObjectLogbook>();
        }

        public List<PsrListFilterObjectLogbook> LogbookList { get; set; }
    }
}

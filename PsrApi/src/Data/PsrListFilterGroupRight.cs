/*
 * Filter group listing right filters. The constructor starts the list empty, and __type names this
 * group kind.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupRight : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupRight";

        public PsrListFilterGroupRight()
        {
            RightFilters = new List<PsrListFilterObjectRight>();
        }

        public List<PsrListFilterObjectRight> RightFilters { get; set; }
    }
}

/*
 * Filter group listing has-tag flag filters. The constructor starts the list empty, and __type
 * names this group kind.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupHasTag : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupHasTag";

        public PsrListFilterGroupHasTag()
        {
            HasTagItems = new List<PsrListFilterObjectHasTag>();
        }

        public List<PsrListFilterObjectHasTag> HasTagItems { get; set; }
    }
}

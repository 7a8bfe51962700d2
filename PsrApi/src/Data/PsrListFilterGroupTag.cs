/*
 * Filter group listing tag filters. The constructor starts the list empty, and __type names this
 * group kind.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupTag : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupTag";

        public PsrListFilterGroupTag()
        {
            TagList = new List<PsrListFilterObjectTag>();
        }

        public List<PsrListFilterObjectTag> TagList { get; set; }
    }
}

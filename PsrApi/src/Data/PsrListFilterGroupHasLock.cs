/*
 * Filter group listing has-lock flag filters. The constructor starts that list empty, and __type
 * names this group kind.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupHasLock : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupHasLock";

        public PsrListFilterGroupHasLock()
        {
            HasLockList = new List<PsrListFilterObjectHasLock>();
        }

        public List<PsrListFilterObjectHasLock> HasLockList { get; set; }
    }
}

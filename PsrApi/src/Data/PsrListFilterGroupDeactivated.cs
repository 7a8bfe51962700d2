/*
 * Filter group listing deactivated-flag filters. The constructor starts that list empty, and
 * __type names this group kind.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupDeactivated : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupDeactivated";

        public PsrListFilterGroupDeactivated()
        {
            DeactivatedList = new List<PsrListFilterObjectDeactivated>();
        }

        public List<PsrListFilterObjectDeactivated> DeactivatedList { get; set; }
    }
}

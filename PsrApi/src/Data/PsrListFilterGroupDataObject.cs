/*
 * Filter group listing entity object type filters. The constructor starts that list empty, and
 * __type names this group kind.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupDataObject : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupDataObject";

        public PsrListFilterGroupDataObject()
        {
            DataObjectFilters = new List<PsrListFilterObjectDataObject>();
        }

        public List<PsrListFilterObjectDataObject> DataObjectFilters { get; set; }
    }
}

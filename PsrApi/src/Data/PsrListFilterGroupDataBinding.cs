/*
 * Filter group listing data-binding filter objects. The constructor starts that list empty, and
 * __type names this group kind.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupDataBinding : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupDataBinding";

        public PsrListFilterGroupDataBinding()
        {
            BindingFilters = new List<PsrListFilterObjectDataBinding>();
        }

        public List<PsrListFilterObjectDataBinding> BindingFilters { get; set; }
    }
}

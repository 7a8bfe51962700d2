/*
 * Filter group listing form filters. The constructor starts the list empty, and __type names this
 * group kind.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupForm : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupForm";

        public PsrListFilterGroupForm()
        {
            FormFilters = new List<PsrListFilterObjectForm>();
        }

        public List<PsrListFilterObjectForm> FormFilters { get; set; }
    }
}

/*
 * Right filter group with template selections. Its __type hides the base one, so reads through a
 * PsrListFilterGroupRight reference see the base string.
 */
using System;

namespace PsrApi.Data
{
    public class PsrListFilterGroupRightTemplate : PsrListFilterGroupRight
    {
        // interne Behandlung
        public new string __type { get; set; } = "ListFilterGroupRightTemplate";

        public bool? IsActive { get; set; } = false;

        public Guid? SelectedOrganisationUnitId { get; set; } = null;

        public Guid? SelectedTemplateGroupId { get; set; } = null;
    }
}

/*
 * Filter group holding a single organisation-unit filter object rather than a list. The
 * constructor creates that object and turns CheckRights on by default.
 */
namespace PsrApi.Data
{
    public class PsrListFilterGroupOrganisationUnit : PsrListFilterGroup
    {
        public string __type { get; set; } = "ListFilterGroupOrganisationUnit";

        public PsrListFilterGroupOrganisationUnit()
        {
            OrganisationUnitFilter = new PsrListFilterObjectOrganisationUnit();
            CheckRights = true;
        }

        public PsrListFilterObjectOrganisationUnit OrganisationUnitFilter { get; set; }

        public bool CheckRights { get; set; }
    }
}

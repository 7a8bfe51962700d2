/*
 * Filter object for one organisation-unit type; its setter keeps Ident equal to the type's name.
 */
namespace PsrApi.Data
{
    public class PsrListFilterObjectOrganisationUnitType : PsrListFilterObject
    {
        private PsrFilterOrganisationUnitType _organisationUnitType;
        public PsrFilterOrganisationUnitType OrganisationUnitType
        {
            get { return _organisationUnitType; }
            set { _organisationUnitType = value; Ident = _organisationUnitType.ToString(); }
        }
    }
}

/*
 * Thirteen target tables, from MtoContainerSet (0) to MtoLogbookSet (12); values follow
 * declaration order, so inserting a member shifts later ones.
 */
namespace PsrApi.Synchronization
{
    public enum PsrTargetTable
    {
        MtoContainerSet,

        MtoContainerItemSet,

        MtoOrganisationUnitUserSet,

        MtoOrganisationUnitGroupSet,

        MtoRoleSet,

        MtoDataBindingSet,

        MtoDataRightSet,

        MtoDataTagSet,

        MtoTagSet,

        MtoActiveDirectoryProfileSet,

        MtoSealSet,

        MtoServerKeySet,

        MtoLogbookSet
    }
}

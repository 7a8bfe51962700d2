/*
 * Seal enums: PsrSealOpenType lists open and break actions, with None (0) first; PsrSealState is
 * undecided, granted or denied.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrSealOpenType
    {
        None,
        OpenRequestPermission,
        OpenViewRequestState,
        OpenRequestReaction,
        OpenEdit,
        OpenBreak,
        BrokenByUser,
        BrokenExpired
    }

    public enum PsrSealState
    {
        SealStateUndecided,
        SealStateGranted,
        SealStateDenied
    }
}

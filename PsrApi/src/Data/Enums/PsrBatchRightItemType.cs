/*
 * Names the kinds of operation that a batch of rights changes can carry.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrBatchRightItemType
    {
        /// <summary>
        /// The values are implicit and run 0 to 8 in declaration order, so inserting a member
        /// shifts every later stored number.
        /// </summary>
        AddLegitimateDataRight,
        UpdateLegitimateDataRightKey,
        RemoveLegitimateDataRight,
        UpdateLegitimateSealId,
        UpdateLegitimateDataRightSecuredData,
        UpdateLegitimateDataRightOwnerRight,
        UpdateLegitimateDataRightValidDate,
        RemoveCurrentOrganisationUnitFromRights,
        UpdateLegitimateDataRight
    }
}

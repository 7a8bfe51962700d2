/*
 * Saves access rights for a list of data objects, either replacing all existing rights or applying
 * only the differences from the rights already stored. SaveRights first builds a change set: a
 * list of RightChange per legitimate and a list of ValidChange holding validity windows.
 * InternalSaveRights then sends each data down a path chosen by its type: containers may pass the
 * same changes to their items, and organisation unit groups may recurse through the unit
 * structure. InternalSave checks that the current user holds RightRight and resolves the decrypted
 * right key. It then builds batch items and sends them in one BatchUpdateRights call per data,
 * with the current user's own right placed last in the batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PsrApi.Data;
using PsrApi.Data.Enums;
using PsrApi.Internals;

namespace PsrApi.Managers
{
    public class GenericRightManager : BaseManager
    {
        /// <summary>
        /// _rightManager reads stored rights and performs the final batch write; the other three
        /// managers supply the unit structure, seals and the user's key ring.
        /// </summary>
        private readonly RightManager _rightManager;
        private readonly OrganisationUnitManager _ouManager;
        private readonly SealManager _sealManager;
        private readonly UserKeyManager _userKeyManager;
        
        internal GenericRightManager(PsrApi psrApi, RightManager rightManager, OrganisationUnitManager ouManager,
            SealManager sealManager, UserKeyManager userKeyManager) : base(psrApi)
        {
            _rightManager = rightManager;
            _ouManager = ouManager;
            _sealManager = sealManager;
            _userKeyManager = userKeyManager;
        }

        /// <summary>
        /// In overwrite mode one change set, built only from the wanted rights, is applied to all
        /// datas at once. Otherwise each data is compared with its own stored rights, so each gets
        /// its own change set. A null or empty datas list returns without doing anything.
        /// </summary>
        public async Task SaveRights(List<PsrData> datas, List<PsrDataRight> rights, bool inherit, bool overwrite)
        {
            if (datas == null || !datas.Any()) return;
            if (overwrite)
            {
                await InternalSaveRights(datas, ChangesFromDataRightOverwrite(rights), inherit, true);
            }
            else
            {
                foreach (var data in datas)
                {
                    var drc = await ChangesFromDataRightCompare(data.Id, rights);
                    // Each data is awaited before the next one starts, and its change set holds
                    // only that data's differences.
                    await InternalSaveRights(new List<PsrData>() { data }, drc, inherit, false);
                }
            }
        }

        /// <summary>
        /// Starts one save task per data and awaits them together. The same change tuple object is
        /// passed to every task, so every branch reads one shared set of changes.
        /// </summary>
        private async Task InternalSaveRights(List<PsrData> datas, Tuple<List<RightChange>, List<ValidChange>> drc,
                bool inherit, bool overwrite)
        {
            var tasks = new List<Task>();
            // The unit structure is fetched only when a group is being saved and inherit is true:
            // the group recursion hands the rights on to the child groups it lists.
            var structure = inherit && datas.Any(d => d is PsrOrganisationUnitGroup)
                ? (await _ouManager.GetOrganisationUnitStructure(new PsrListFilter())).ToList() : null;
            foreach (var data in datas)
            {
                // PsrContainer is tested before PsrOrganisationUnitGroup, so a type matching both
                // would take the container path.
                if (data is PsrContainer)
                {
                    tasks.Add(InternalSaveContainerRights(data, drc, inherit, overwrite));
                }
                else if (data is PsrOrganisationUnitGroup group)
                {
                    // The group's own ActiveDirectoryProfileId is passed as the reference profile,
                    // so the top-level group always passes the profile check in
                    // InternalSaveOrganisationGroupRights.
                    tasks.Add(InternalSaveOrganisationGroupRights(data, drc, structure, inherit, overwrite, group.ActiveDirectoryProfileId));
                }
                else
                {
                    tasks.Add(InternalSave(data, drc, overwrite));
                }
            }
            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// Saves the container itself with seal changes allowed. When inherit is set and Items is
        /// not null, each item is also saved with allowSealChange false, so an item keeps the seal
        /// each legitimate already has on it. All saves run at the same time.
        /// </summary>
        private async Task InternalSaveContainerRights(PsrData data, Tuple<List<RightChange>, List<ValidChange>> drc, bool inherit, bool overwrite)
        {
            if (!(data is PsrContainer container)) return;
            var tasks = new List<Task>() { InternalSave(container, drc, overwrite) };
            if (!inherit || container.Items == null)
            {
                await Task.WhenAll(tasks);
                return;
            }
            foreach (var containerItem in container.Items)
            {
                tasks.Add(InternalSave(containerItem, drc, overwrite, false));
            }
            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// Saves the group only when its profile id equals the one passed down from the top group.
        /// A child with another profile is not saved, but the recursion still passes through it to
        /// its own children. The structure entry is found by matching OrganisationUnit.Id to the
        /// data id; a missing entry or null children ends that branch.
        /// </summary>
        private async Task InternalSaveOrganisationGroupRights(PsrData data, Tuple<List<RightChange>, List<ValidChange>> drc, 
            IReadOnlyCollection<PsrOrganisationUnitStructure> structure, bool inherit, bool overwrite, Guid? activeDirectoryProfileId)
        {
            if (!(data is PsrOrganisationUnitGroup group)) return;
            if (group.ActiveDirectoryProfileId == activeDirectoryProfileId)
            {
                await InternalSave(data, drc, overwrite);
            }
            // Without inherit, or without a fetched structure, only the group itself is handled.
            if (!inherit || structure == null) return;
            var children = structure.FirstOrDefault(o => o.OrganisationUnit.Id == data.Id);
            if (children?.ChildrenOrganisationUnits == null) return;
            var tasks = new List<Task>();
            foreach (var child in children.ChildrenOrganisationUnits)
            {
                // Only nested groups are visited, and they are saved with inherit on.
                if (!(child is PsrOrganisationUnitGroup)) continue;
                tasks.Add(InternalSaveOrganisationGroupRights(child, drc, structure, true, overwrite, activeDirectoryProfileId));
            }
            await Task.WhenAll(tasks);
        }
        
        /// <summary>
        /// Requires that the current user holds RightRight on the data, either directly or through
        /// an id in the key ring. allowSealChange is false only for container items saved through
        /// inheritance.
        /// </summary>
        private async Task InternalSave(PsrData data, Tuple<List<RightChange>, List<ValidChange>> drc, bool overwrite, bool allowSealChange = true)
        {
            var currentUserId = _psrApi.CurrentUser.Id;
            var currentUserDataRight = await GetCurrentUserDataRight(data.Id, PsrRights.RightRight);
            // Without that right, overwrite always fails. Compare mode passes only when every
            // change is for the current user, has exactly OwnerRightChanged as its flags and sets
            // OwnerRight to false; an empty change list also passes, because All is true on empty
            // input.
            if (currentUserDataRight == null)
            {
                if (overwrite)
                {
                    throw new PsrApiException(PsrApiExceptionCode.RightInsufficientRight);
                }
                else if (!drc.Item1.All(rc => rc.LegitimateId == currentUserId && rc.RightPropertyUpdates == RightPropertyUpdates.OwnerRightChanged && !rc.OwnerRight))
                {
                    throw new PsrApiException(PsrApiExceptionCode.RightInsufficientRight);
                }
            }
            
            // The key is looked for in three places in turn: the right's own encrypted key, then
            // the seal the right is bound to, then the user's private key when the data is the
            // current user object itself. A seal-bound right whose seal decryption returns null
            // raises SealCurrendOrganisationUnitCantEdit. The key may still be null here;
            // GetUpdatedDataRightKeyBatchItem decides for each change whether a key item is built.
            var decryptedRightKey = _userKeyManager.DecryptDataRight(currentUserDataRight);
            if (decryptedRightKey == null && currentUserDataRight?.SealId != null)
            {
                decryptedRightKey = await _userKeyManager.DecryptDataRightWithSeal(data, currentUserDataRight);
                if (decryptedRightKey == null)
                {
                    throw new PsrApiException(PsrApiExceptionCode.SealCurrendOrganisationUnitCantEdit);
                }                
            }
            if (decryptedRightKey == null && data.Id == currentUserId)
            {
                var key = _userKeyManager.Keys.FirstOrDefault(k => k.Id == currentUserId);
                if (key != null) decryptedRightKey = key.PrivateKey;
            }
            
            // In both modes the valid-date items are appended after the right items, so they come
            // last in the single batch sent for this data.
            if (overwrite)
            {
                var items = await InternalSaveDataRightsOverwrite(data, drc.Item1, drc.Item2, decryptedRightKey);
                items.AddRange(UpdateTemporaryRights(data, drc.Item1, drc.Item2));
                await _rightManager.BatchUpdateRights(items);
            }
            else
            {
                var items = await InternalSaveDataRightsCompare(data, drc.Item1, decryptedRightKey, allowSealChange);
                items.AddRange(UpdateTemporaryRights(data, drc.Item1, drc.Item2));
                await _rightManager.BatchUpdateRights(items);
            }
        }

        /// <summary>
        /// Replaces every right on the data. The guard throws RightLastObjektRight when no
        /// RightRight change is left without a full ValidFrom and ValidTo window. Example: holders
        /// A and B both get RightRight, A with both dates set and B open-ended; B passes and the
        /// save goes on. With A alone, it throws.
        /// </summary>
        private async Task<List<PsrBatchRightItem>> InternalSaveDataRightsOverwrite(PsrData data, List<RightChange> rightChanges, List<ValidChange> validChanges, byte[] decryptedRightKey)
        {
            // ToList copies the list, so the reordering below does not change the change set
            // shared with the other datas saved in parallel.
            rightChanges = rightChanges.ToList();
            var rightRightChanges = rightChanges.Where(r => (r.LegitimateRights & PsrRights.RightRight) == PsrRights.RightRight).ToList();
            var rightValidChangesWithValidFromAndValidTo = validChanges.Where(v => v.ValidFrom != null && v.ValidTo != null).ToList();
            if (!rightRightChanges.Any(r => !rightValidChangesWithValidFromAndValidTo.Select(y => y.LegitimateData.Id).Contains(r.LegitimateId)))
            {
                throw new PsrApiException(PsrApiExceptionCode.RightLastObjektRight);
            }
            
            // Awaited before any batch item is built; the returned id identifies the current
            // session's right and may be null.
            var currentSessionRightId = await _rightManager.RemoveAllLegitimateDataRights(data.Id, false);
            var items = new List<PsrBatchRightItem>();
            
            //Remove first and add after so that previous settings on current session right are overwritten
            //(if the user's own right is not got to the new data right list)
            var currentSessionRightChange = rightChanges.FirstOrDefault(rc => rc.LegitimateId == currentSessionRightId);
            // Moving the change to the end puts its add, key, seal, secured-data and owner items
            // last in the batch.
            if (currentSessionRightChange != null)
            {
                rightChanges.Remove(currentSessionRightChange);
                rightChanges.Add(currentSessionRightChange);
            }

            // Each change yields up to five items in a fixed order: add rights, an optional new
            // key, seal id (null when the change has no seal), secured-data flag and owner flag.
            // Overwrite sets every property whether or not it differs from before.
            foreach (var rightChange in rightChanges)
            {
                items.Add(new PsrBatchRightItem()
                {
                    ItemType = PsrBatchRightItemType.AddLegitimateDataRight,
                    DataId = data.Id,
                    LegitimateId = rightChange.LegitimateId,
                    Rights = rightChange.LegitimateRights
                });
                var updatedDataRightKeyItem = GetUpdatedDataRightKeyBatchItem(rightChange, data, decryptedRightKey);
                if (updatedDataRightKeyItem != null)
                {
                    items.Add(updatedDataRightKeyItem);
                }
                items.Add(new PsrBatchRightItem()
                {
                    ItemType = PsrBatchRightItemType.UpdateLegitimateSealId,
                    DataId = data.Id,
                    LegitimateId = rightChange.LegitimateId,
                    SealId = rightChange.Seal?.Id
                });
                items.Add(new PsrBatchRightItem()
                {
                    ItemType = PsrBatchRightItemType.UpdateLegitimateDataRightSecuredData,
                    DataId = data.Id,
                    LegitimateId = rightChange.LegitimateId,
                    SecuredData = rightChange.SecurdeData
                });
                items.Add(new PsrBatchRightItem()
                {
                    ItemType = PsrBatchRightItemType.UpdateLegitimateDataRightOwnerRight,
                    DataId = data.Id,
                    LegitimateId = rightChange.LegitimateId,
                    OwnerRight = rightChange.OwnerRight
                });
            }
            
            // When the new list has no entry for the session's right, a removal item at the end of
            // the batch takes it away, with Rights set to RightRead.
            if (currentSessionRightChange == null && currentSessionRightId != null)
            {
                items.Add(new PsrBatchRightItem()
                {
                    ItemType = PsrBatchRightItemType.RemoveLegitimateDataRight,
                    DataId = data.Id,
                    LegitimateId = currentSessionRightId.Value,
                    Rights = PsrRights.RightRead
                });
            }
            
            return items;
        }

        /// <summary>
        /// Builds items only for the properties flagged in each change's RightPropertyUpdates. The
        /// first change that is for the current user or a key-ring id, removes rights and includes
        /// the RightRight bit is held back. It is emitted only at the end, as a removal plus an
        /// owner update, so that every other item can still be applied first. Any later change of
        /// that kind is handled like the rest.
        /// </summary>
        private async Task<List<PsrBatchRightItem>> InternalSaveDataRightsCompare(PsrData data, List<RightChange> rightChanges, byte[] decryptedRightKey, bool allowSealChange = true)
        {
            RightChange currentUserDataRightRemoveChange = null;
            var currentSessionUserId = _psrApi.CurrentUser.Id;
            var items = new List<PsrBatchRightItem>();
            // The change set is shared with the container and its other items, saved in parallel,
            // so an item that keeps its own seal works on copies.
            if (!allowSealChange) rightChanges = rightChanges.Select(c => c.Copy()).ToList();
            foreach (var rc in rightChanges)
            {
                // With seal changes blocked, each copied change takes the seal that the
                // legitimate's stored right on this item already has. This also changes PublicKey,
                // which is used for key encryption. When the stored right has no seal, the copy
                // keeps the seal from the change.
                if (!allowSealChange)
                {
                    var rr = await _rightManager.GetLegitimateDataRight(data.Id, rc.LegitimateId, PsrRights.RightRead);
                    if (rr?.SealId != null) rc.Seal = await _sealManager.GetSeal(rr.SealId.Value);
                }
                
                // Example: the current user losing Write|RightRight is held back; losing only
                // Write is not, because the RightRight bit is absent. A held-back change gets no
                // key, seal or secured-data item.
                if (
                    currentUserDataRightRemoveChange == null && (
                         rc.LegitimateId == currentSessionUserId ||
                         _userKeyManager.Keys.Select(k => k.Id).Any(id => id == rc.LegitimateId)
                    ) &&
                    !rc.LegitimateRightsAdd &&
                    (rc.LegitimateRights & PsrRights.RightRight) == PsrRights.RightRight
                )
                {
                    currentUserDataRightRemoveChange = rc;
                    continue;
                }
                
                // Add and remove items carry only the bits of this change, because
                // ChangesFromDataRightCompare already split each difference into its added and
                // removed parts.
                if ((rc.RightPropertyUpdates & RightPropertyUpdates.LegitimateRightsChanged) ==
                    RightPropertyUpdates.LegitimateRightsChanged)
                {
                    if (rc.LegitimateRightsAdd)
                    {
                        items.Add(new PsrBatchRightItem()
                        {
                            ItemType = PsrBatchRightItemType.AddLegitimateDataRight,
                            DataId = data.Id,
                            LegitimateId = rc.LegitimateId,
                            Rights = rc.LegitimateRights
                        });
                    }
                    else
                    {
                        items.Add(new PsrBatchRightItem()
                        {
                            ItemType = PsrBatchRightItemType.RemoveLegitimateDataRight,
                            DataId = data.Id,
                            LegitimateId = rc.LegitimateId,
                            Rights = rc.LegitimateRights
                        });
                    }
                }

                // A key item is considered for every change, whatever its flags.
                var updatedDataRightKeyItem = GetUpdatedDataRightKeyBatchItem(rc, data, decryptedRightKey);
                if (updatedDataRightKeyItem != null)
                {
                    items.Add(updatedDataRightKeyItem);
                }

                // The seal, secured-data and owner items each follow only their own flag; a change
                // produced by SetRightPropertyUpdates can carry several flags at once.
                if ((rc.RightPropertyUpdates & RightPropertyUpdates.SealIdChanged) == RightPropertyUpdates.SealIdChanged)
                {
                    items.Add(new PsrBatchRightItem()
                    {
                        ItemType = PsrBatchRightItemType.UpdateLegitimateSealId,
                        DataId = data.Id,
                        LegitimateId = rc.LegitimateId,
                        SealId = rc.Seal?.Id
                    });
                }
                
                if ((rc.RightPropertyUpdates & RightPropertyUpdates.SecuredDataChanged) ==
                    RightPropertyUpdates.SecuredDataChanged)
                {
                    items.Add(new PsrBatchRightItem()
                    {
                        ItemType = PsrBatchRightItemType.UpdateLegitimateDataRightSecuredData,
                        DataId = data.Id,
                        LegitimateId = rc.LegitimateId,
                        SecuredData = rc.SecurdeData
                    });
                }
                
                if ((rc.RightPropertyUpdates & RightPropertyUpdates.OwnerRightChanged) ==
                    RightPropertyUpdates.OwnerRightChanged)
                {
                    items.Add(new PsrBatchRightItem()
                    {
                        ItemType = PsrBatchRightItemType.UpdateLegitimateDataRightOwnerRight,
                        DataId = data.Id,
                        LegitimateId = rc.LegitimateId,
                        OwnerRight = rc.OwnerRight
                    });
                }
            }

            //Add remove last in order to compensate threat of deny user to own data
            if (currentUserDataRightRemoveChange != null)
            {
                items.Add(new PsrBatchRightItem()
                {
                    ItemType = PsrBatchRightItemType.RemoveLegitimateDataRight,
                    DataId = data.Id,
                    LegitimateId = currentUserDataRightRemoveChange.LegitimateId,
                    Rights = currentUserDataRightRemoveChange.LegitimateRights
                });
                items.Add(new PsrBatchRightItem()
                {
                    ItemType = PsrBatchRightItemType.UpdateLegitimateDataRightOwnerRight,
                    DataId = data.Id,
                    LegitimateId = currentUserDataRightRemoveChange.LegitimateId,
                    OwnerRight = currentUserDataRightRemoveChange.OwnerRight
                });
            }
            
            return items;
        }

        /// <summary>
        /// Decides whether a change gets a newly encrypted copy of the data's right key; a user
        /// object's right for that same user is never given a new key. For users and roles, an item
        /// is built only when a decrypted key exists, and its RightKey stays null unless
        /// IncludeDataRightKey is set. For other data types, any change with a PublicKey gets the
        /// key encrypted for it. A change without a PublicKey gets no item.
        /// </summary>
        private PsrBatchRightItem GetUpdatedDataRightKeyBatchItem(RightChange rc, PsrData data, byte[] decryptedRightKey)
        {
            if (data is PsrOrganisationUnitUser && data.Id == rc.LegitimateId)
            {
                //prohibit change of user own data right right key.
                return null;
            }
            if (rc.PublicKey != null && CanEditRightKey(data) && decryptedRightKey != null)
            {
                return new PsrBatchRightItem()
                {
                    ItemType = PsrBatchRightItemType.UpdateLegitimateDataRightKey,
                    DataId = data.Id,
                    LegitimateId = rc.LegitimateId,
                    RightKey = rc.IncludeDataRightKey ? _userKeyManager.EncryptDataRightKey(decryptedRightKey, rc.PublicKey) : null
                };
            }
            if (rc.PublicKey != null && !CanEditRightKey(data))
            {
                return new PsrBatchRightItem()
                {
                    ItemType = PsrBatchRightItemType.UpdateLegitimateDataRightKey,
                    DataId = data.Id,
                    LegitimateId = rc.LegitimateId,
                    RightKey = _userKeyManager.EncryptDataRightKey(decryptedRightKey, rc.PublicKey)
                };
            }
            return null;
        }

        internal enum DataRightOperation
        {
            Delete,
            Add,
            Edit,
        }

        /// <summary>
        /// True only for user and role objects; a null data gives false because both comparisons
        /// then see null.
        /// </summary>
        private bool CanEditRightKey(PsrData data)
        {
            return data?.DataType() == PsrEntityObjectType.EntityObjectTypeUser ||
                   data?.DataType() == PsrEntityObjectType.EntityObjectTypeRole;
        }

        /// <summary>
        /// Looks up the current user's own right first, using the requested rights. If none is
        /// found, each key-ring id is tried in order with RightRight, and the first right found is
        /// returned. Returns null when nothing matches.
        /// </summary>
        private async Task<PsrDataRight> GetCurrentUserDataRight(Guid dataId, PsrRights rights)
        {
            var currentUser = _psrApi.CurrentUser.Id;
            var rightDirect = await _rightManager.GetLegitimateDataRight(dataId, currentUser, rights);
            if (rightDirect != null)
            {
                return rightDirect;
            }

            PsrDataRight dataRight = null;
            foreach (var key in _userKeyManager.Keys)
            {
                dataRight = await _rightManager.GetLegitimateDataRight(dataId, key.Id, PsrRights.RightRight);
                if (dataRight != null)
                {
                    break;
                }
            }
            return dataRight;
        }

        /// <summary>
        /// Bit flags marking which properties of a RightChange differ from the stored right.
        /// UpdateAll is 15 and is used for a legitimate that has no right yet.
        /// </summary>
        [Flags]
        internal enum RightPropertyUpdates
        {
            NoChanges = 0,
            OwnerRightChanged = 1,
            LegitimateRightsChanged = 2,
            SecuredDataChanged = 4,
            SealIdChanged = 8,
            UpdateAll = OwnerRightChanged | LegitimateRightsChanged | SecuredDataChanged | SealIdChanged
        }

        /// <summary>
        /// One pending change for one legitimate on one data. In compare mode, LegitimateRights
        /// holds only the bits added or removed, and LegitimateRightsAdd says which. In overwrite
        /// mode it holds the full set of rights, and the flags stay NoChanges, which the overwrite
        /// builder does not read.
        /// </summary>
        private class RightChange
        {
            public PsrData LegitimateData { get; set; }
            public Guid LegitimateId { get; set; }
            public PsrRights LegitimateRights { get; set; }
            public bool LegitimateRightsAdd { get; set; }
            public bool IncludeDataRightKey { get; set; }
            public bool OwnerRight { get; set; }
            public bool SecurdeData { get; set; }
            public PsrSeal Seal { get; set; }
            /// <summary>
            /// A seal's public key is used in place of the legitimate's, so a sealed right gets its
            /// key encrypted for the seal.
            /// </summary>
            public byte[] PublicKey => Seal != null ? Seal.PublicKey : LegitimateData?.PublicKey;
            public RightPropertyUpdates RightPropertyUpdates;
            /// <summary>
            /// MemberwiseClone is shallow: the copy shares the LegitimateData and Seal objects, but
            /// assigning Seal on the copy leaves the original untouched.
            /// </summary>
            public RightChange Copy() => (RightChange)MemberwiseClone();

            public override string ToString()
            {
                return $"{LegitimateId}, {LegitimateRights}, {LegitimateRightsAdd.ToString()}, {IncludeDataRightKey.ToString()}";
            }
        }

        /// <summary>
        /// Requested validity window for one legitimate; null bounds are passed as null into the
        /// valid-date item.
        /// </summary>
        private class ValidChange
        {
            public PsrData LegitimateData { get; set; }
            public DateTime? ValidFrom { get; set; }
            public DateTime? ValidTo { get; set; }
        }
    
        /// <summary>
        /// Every right whose Rights is above zero yields one add change and one validity entry.
        /// Rights of zero are left out of the new set entirely.
        /// </summary>
        private Tuple<List<RightChange>, List<ValidChange>> ChangesFromDataRightOverwrite(List<PsrDataRight> dataRights)
        {
            var rs = new List<RightChange>();
            var validChanges = new List<ValidChange>();
            foreach (var dr in dataRights.Where(r => r.Rights > 0))
            {
                rs.Add(new RightChange()
                {
                    LegitimateData = dr.Legitimate,
                    LegitimateId = dr.LegitimateId,
                    LegitimateRights = dr.Rights,
                    IncludeDataRightKey = dr.IncludeDataRightKey,
                    OwnerRight = dr.OwnerRight,
                    SecurdeData = dr.SecuredData,
                    Seal = dr.Seal,
                    LegitimateRightsAdd = true
                });
                validChanges.Add(new ValidChange()
                {
                    LegitimateData = dr.Legitimate,
                    ValidFrom = dr.ValidFromUtc,
                    ValidTo = dr.ValidToUtc
                });
            }
            return new Tuple<List<RightChange>, List<ValidChange>>(rs, validChanges);
        }

        /// <summary>
        /// Compares the wanted rights with the data's stored rights, read across all time so
        /// temporary rights count. A wanted legitimate with no stored right and Rights above zero
        /// gets a full add flagged UpdateAll. A stored one gets separate add and remove bit
        /// changes, plus one property change when key inclusion, owner, secured-data or seal id
        /// differ. Stored legitimates missing from the wanted list are removed in full.
        /// </summary>
        private async Task<Tuple<List<RightChange>, List<ValidChange>>> ChangesFromDataRightCompare(Guid dataId, List<PsrDataRight> dataRights)
        {
            var dataRightsLive = (await _rightManager.GetLegitimateDataRightsWithTemporalRights(dataId, DateTime.MinValue, DateTime.MaxValue))
                .Select(d => new { DataRight = d, IncludeDataRightKey = d.RightKey != null }).ToList();
            var rs = new List<RightChange>();
            var validChanges = new List<ValidChange>();
            foreach (var dr in dataRights)
            {
                var ed = dataRightsLive.FirstOrDefault(r => r.DataRight.LegitimateId == dr.LegitimateId);
                if (ed == null)
                {
                    if (dr.Rights > 0)
                    {
                        rs.Add(new RightChange()
                        {
                            LegitimateData = dr.Legitimate,
                            LegitimateId = dr.LegitimateId,
                            LegitimateRights = dr.Rights,
                            IncludeDataRightKey = dr.IncludeDataRightKey,
                            Seal = dr.Seal,
                            OwnerRight = dr.OwnerRight,
                            SecurdeData = dr.SecuredData,
                            LegitimateRightsAdd = true,
                            RightPropertyUpdates = RightPropertyUpdates.UpdateAll
                        });
                        validChanges.Add(new ValidChange()
                        {
                            LegitimateData = dr.Legitimate,
                            ValidFrom = dr.ValidFromUtc,
                            ValidTo = dr.ValidToUtc
                        });
                    }
                    // A wanted entry with Rights zero and no stored right produces nothing.
                    continue;
                }

                // Bits wanted but not held are added, and bits held but not wanted are removed.
                // Example: wanted Read|Write, live Read|Delete gives added Write and removed
                // Delete. One change adds the added bits, another removes the removed bits.
                var rigthsRightInterset = dr.Rights & ~ed.DataRight.Rights;
                var rigthsRightDifference = ed.DataRight.Rights & ~dr.Rights;
                // Both bit sets are non-zero and share no bits, so comparing with the added set
                // tells the add change from the remove change.
                foreach (var bits in new[] { rigthsRightInterset, rigthsRightDifference }.Where(b => b > 0))
                {
                    rs.Add(new RightChange()
                    {
                        LegitimateData = dr.Legitimate,
                        LegitimateId = dr.LegitimateId,
                        LegitimateRights = bits,
                        IncludeDataRightKey = dr.IncludeDataRightKey,
                        Seal = dr.Seal,
                        OwnerRight = dr.OwnerRight,
                        SecurdeData = dr.SecuredData,
                        LegitimateRightsAdd = bits == rigthsRightInterset,
                        RightPropertyUpdates = RightPropertyUpdates.LegitimateRightsChanged
                    });
                }

                // The property change repeats the full wanted rights with LegitimateRightsAdd
                // true; SetRightPropertyUpdates then flags, against the stored right, which
                // properties it should write.
                if (dr.IncludeDataRightKey != ed.IncludeDataRightKey || 
                    dr.OwnerRight != ed.DataRight.OwnerRight || 
                    dr.SecuredData != ed.DataRight.SecuredData ||
                    dr.SealId != ed.DataRight.SealId)
                {
                    var cr = new RightChange()
                    {
                        LegitimateData = dr.Legitimate,
                        LegitimateId = dr.LegitimateId,
                        LegitimateRights = dr.Rights,
                        IncludeDataRightKey = dr.IncludeDataRightKey,
                        Seal = dr.Seal,
                        OwnerRight = dr.OwnerRight,
                        SecurdeData = dr.SecuredData,
                        LegitimateRightsAdd = true
                    };
                    rs.Add(cr);
                    SetRightPropertyUpdates(cr, ed.DataRight);
                }

                // A validity entry is recorded only when either bound changed, so unchanged dates
                // of stored legitimates are not written again.
                var validFromSame = dr.ValidFromUtc == ed.DataRight.ValidFromUtc;
                var validToSame = dr.ValidToUtc == ed.DataRight.ValidToUtc;
                if (!validFromSame || !validToSame)
                {
                    validChanges.Add(new ValidChange()
                    {
                        LegitimateData = dr.Legitimate,
                        ValidFrom = dr.ValidFromUtc,
                        ValidTo = dr.ValidToUtc
                    });
                }
            }
            // Second pass: a stored legitimate with rights that the wanted list does not mention
            // gets a removal of all its stored bits. Example: stored Read|Write for an id that is
            // absent from the list gives one remove change of Read|Write.
            foreach (var dr in dataRightsLive)
            {
                var id = dr.DataRight.LegitimateId;
                var rights = dr.DataRight.Rights;
                var remove = dataRights.FirstOrDefault(r => r.LegitimateId == id);
                if (remove == null && dr.DataRight.Rights > 0)
                {
                    rs.Add(new RightChange()
                    {
                        LegitimateData = dr.DataRight.Legitimate,
                        LegitimateId = id,
                        LegitimateRights = rights,
                        LegitimateRightsAdd = false,
                        RightPropertyUpdates = RightPropertyUpdates.LegitimateRightsChanged
                    });
                }
            }
            return new Tuple<List<RightChange>, List<ValidChange>>(rs, validChanges);
        }

        /// <summary>
        /// Turns each validity entry into a valid-date item. Entries without legitimate data are
        /// skipped. So are entries whose legitimate's first change in the list has OwnerRight true,
        /// so no valid-date item is sent for such an owner through this path.
        /// </summary>
        private List<PsrBatchRightItem> UpdateTemporaryRights(PsrData data, List<RightChange> rightChanges, List<ValidChange> validChanges)
        {
            var items = new List<PsrBatchRightItem>();
            foreach (var vc in validChanges)
            {
                if (vc.LegitimateData == null) continue;
                var ownerRightChange = rightChanges.FirstOrDefault(c => c.LegitimateId == vc.LegitimateData.Id);
                if (!(ownerRightChange?.OwnerRight ?? false))
                {
                    items.Add(new PsrBatchRightItem()
                    {
                        ItemType = PsrBatchRightItemType.UpdateLegitimateDataRightValidDate,
                        DataId = data.Id,
                        LegitimateId = vc.LegitimateData.Id,
                        ValidFrom = vc.ValidFrom,
                        ValidTo = vc.ValidTo
                    });
                }
            }
            return items;
        }

        /// <summary>
        /// Builds the flag set by comparing each property with the stored right. Example: owner
        /// turned on and the seal replaced gives OwnerRightChanged|SealIdChanged, which is 9. A
        /// null Seal never sets SealIdChanged.
        /// </summary>
        private void SetRightPropertyUpdates(RightChange updatedChanges, PsrDataRight notUpdatedDataRight)
        {
            var up = RightPropertyUpdates.NoChanges;
            if (notUpdatedDataRight.OwnerRight != updatedChanges.OwnerRight)
                up |= RightPropertyUpdates.OwnerRightChanged;
            if (notUpdatedDataRight.Rights != updatedChanges.LegitimateRights)
                up |= RightPropertyUpdates.LegitimateRightsChanged;
            if (notUpdatedDataRight.SecuredData != updatedChanges.SecurdeData)
                up |= RightPropertyUpdates.SecuredDataChanged;
            if (updatedChanges.Seal != null && notUpdatedDataRight.SealId != updatedChanges.Seal.Id)
                up |= RightPropertyUpdates.SealIdChanged;
            updatedChanges.RightPropertyUpdates = up; 
        }
    }
}

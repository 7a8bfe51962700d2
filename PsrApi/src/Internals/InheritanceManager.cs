/*
 * Applies access rights to a data object and, when it is a container, to each of its items, taking
 * them from explicit templates, from templates looked up by template group, or from the rights
 * held by a parent organisation unit. Run picks the path, the DoInheritance methods gather one
 * task per object, and SaveRightsFromTemplate writes each object's direct rights at once while
 * returning follow-up batch items that the caller submits in one final BatchUpdateRights call.
 * Templates are changed in place while processed, so later uses of the same template objects see
 * the reduced rights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PsrApi.Data;
using PsrApi.Data.Enums;
using PsrApi.Managers;

namespace PsrApi.Internals
{
    internal class InheritanceManager
    {
        private readonly PsrApi _psrApi;
        private readonly RightManager _rightManager;
        private readonly TemplateManager _templateManager;

        internal InheritanceManager(PsrApi psrApi, RightManager rightManager, TemplateManager templateManager)
        {
            _psrApi = psrApi;
            _rightManager = rightManager;
            _templateManager = templateManager;
        }

        internal Task Run(PsrData data, List<PsrDataRightTemplate> rightTemplates,
            Func<Guid, Task<List<PsrBatchRightItem>>> encrypt, Guid? parentOrganisationUnitId = null,
            Guid? templateGroupId = null, PsrEntityObjectType? dataType = null, Guid? targetId = null)
        {
            // With no parent given, the current user's id is used as the organisation unit, which
            // OrganisationUnitInheritance later compares against in group mode.
            if (parentOrganisationUnitId == null) parentOrganisationUnitId = _psrApi.CurrentUser.Id;

            // Explicit templates win; a template group is used only when the list is null or
            // empty, and with neither the empty list makes SaveRightsFromTemplate fall back to
            // organisation unit inheritance.
            if (rightTemplates == null || rightTemplates.Count == 0)
            {
                if (templateGroupId == null)
                    return DoInheritanceList(data, new List<PsrDataRightTemplate>(), encrypt,
                        parentOrganisationUnitId.Value);
                else
                    return DoInheritanceByTemplateGroupId(data, encrypt, parentOrganisationUnitId.Value,
                        templateGroupId.Value, dataType, targetId);
            }

            return DoInheritanceList(data, rightTemplates, encrypt, parentOrganisationUnitId.Value);
        }

        private async Task DoInheritanceList(PsrData data, List<PsrDataRightTemplate> rightTemplates,
            Func<Guid, Task<List<PsrBatchRightItem>>> encrypt, Guid parentOrganisationUnitId, Guid? templateGroupId = null)
        {
            // The object itself is saved without the encrypt callback, so only its items can yield
            // encryption items; the call starts at once and already writes its direct rights
            // before it is awaited.
            var batchItemTasks =
                new List<Task<List<PsrBatchRightItem>>> {SaveRightsFromTemplate(data, rightTemplates, parentOrganisationUnitId)};

            // Non-containers, or containers without an item list, finish after only the object's
            // own rights.
            if (!(data is PsrContainer container) || container.Items == null)
            {
                var batchItems = (await Task.WhenAll(batchItemTasks))
                    .SelectMany((bri) => bri).ToList();
                await _rightManager.BatchUpdateRights(batchItems);
                return;
            }

            // The per-item template lookup runs only with a non-empty organisation unit and a
            // non-empty template group.
            if (parentOrganisationUnitId != Guid.Empty && templateGroupId != null)
            {
                if (templateGroupId != Guid.Empty)
                {
                    batchItemTasks.AddRange(await Task.WhenAll(container.Items.Select(async item =>
                    {
                        var containerTemplates = (await _templateManager.GetDataRightTemplates(parentOrganisationUnitId, PsrEntityObjectType.EntityObjectTypeContainerItem,
                            item.BaseContainerItemId, templateGroupId.Value)).ToList();
                        // if an item has its own right and there are no others, use the item right instead
                        return SaveRightsFromTemplate(item,
                            containerTemplates.Any() ? containerTemplates : rightTemplates, parentOrganisationUnitId, encrypt);
                    })));
                }
            }

            // Every item is also saved with the shared templates, whether or not the per-item
            // block above ran.
            batchItemTasks.AddRange(container.Items.Select((item) =>
                SaveRightsFromTemplate(item, rightTemplates, parentOrganisationUnitId, encrypt)));

            // Flattens the follow-up items of all tasks so they reach the server in one batch,
            // after every direct right has been written.
            var allBatchItems = (await Task.WhenAll(batchItemTasks))
                .SelectMany((bri) => bri).ToList();

            await _rightManager.BatchUpdateRights(allBatchItems);
        }

        private async Task DoInheritanceByTemplateGroupId(PsrData data,
            Func<Guid, Task<List<PsrBatchRightItem>>> encrypt, Guid parentOrganisationUnitId,
            Guid templateGroupId, PsrEntityObjectType? dataType, Guid? targetId)
        {
            // Thrown before any request is made.
            if (targetId == null)
                throw new InvalidOperationException(
                    "targetId is necessary when using inheritance with template group ID.");

            var batchItemTasks = new List<Task<List<PsrBatchRightItem>>>();

            // Templates are resolved for the given data type and target, not for the id of data
            // itself.
            var templates = await _templateManager.GetHierarchyDataRightTemplate(parentOrganisationUnitId, dataType,
                targetId.Value, templateGroupId);
            batchItemTasks.Add(SaveRightsFromTemplate(data, templates.ToList(), parentOrganisationUnitId));


            if (!(data is PsrContainer container) || container.Items == null)
            {
                var batchItems = (await Task.WhenAll(batchItemTasks))
                    .SelectMany((bri) => bri).ToList();
                await _rightManager.BatchUpdateRights(batchItems);
                return;
            }

            // Lookups are awaited one item at a time, while the save tasks they start run
            // concurrently until the WhenAll below; an item without a base id is looked up with
            // Guid.Empty.
            foreach (var item in container.Items)
            {
                // Second lookup is specific for the item
                var containerTemplates = await _templateManager.GetHierarchyDataRightTemplate(parentOrganisationUnitId, PsrEntityObjectType.EntityObjectTypeContainerItem,
                    item.BaseContainerItemId.GetValueOrDefault(), templateGroupId);

                batchItemTasks.Add(SaveRightsFromTemplate(item,
                    containerTemplates.ToList(), parentOrganisationUnitId, encrypt));
            }

            var allBatchItems = (await Task.WhenAll(batchItemTasks))
                .SelectMany((bri) => bri).ToList();

            await _rightManager.BatchUpdateRights(allBatchItems);
        }

        private async Task<List<PsrBatchRightItem>> SaveRightsFromTemplate(PsrData data, List<PsrDataRightTemplate> templates,
            Guid parentOrganisationUnitId,
            Func<Guid, Task<List<PsrBatchRightItem>>> encrypt = null)
        {
            var currentUserId = _psrApi.CurrentUser.Id;

            // An empty template list defers to the parent unit's rights; if the unit id is
            // Guid.Empty, nothing is added and only the encrypt and removal items are returned.
            if (templates.Count == 0 && parentOrganisationUnitId != Guid.Empty)
                return await OrganisationUnitInheritance(data, parentOrganisationUnitId, currentUserId, encrypt);

            var batchItems = new List<PsrBatchRightItem>();

            foreach (var template in templates)
            {
                // Templates naming the current user add no right.
                if (template.LegitimateId == currentUserId) continue;

                if (data.DataType() != PsrEntityObjectType.EntityObjectTypeGroup)
                {
                    // Only groups keep the propagate flag, so Read|Propagate on a container
                    // becomes Read; this writes back into the template object.
                    template.Rights = template.Rights & ~PsrRights.RightPropagate;
                }

                // A template with an empty legitimate id gets read-only rights, replacing whatever
                // it held.
                if (template.LegitimateId == Guid.Empty)
                {
                    template.Rights = PsrRights.RightRead;
                }

                batchItems.Add(new PsrBatchRightItem
                {
                    ItemType = PsrBatchRightItemType.AddLegitimateDataRight,
                    DataId = data.Id,
                    LegitimateId = template.LegitimateId,
                    Rights = template.Rights
                });
            }

            // Direct rights are submitted here, before CheckAndEncrypt calls the callback.
            await _rightManager.BatchUpdateRights(batchItems);

            var encryptItems = await CheckAndEncrypt(data, encrypt);
            
            // The removal is returned rather than sent, so it lands in the caller's final batch
            // after all objects got their rights; the organisation unit path above returns without
            // it.
            encryptItems.Add(new PsrBatchRightItem
            {
                ItemType = PsrBatchRightItemType.RemoveCurrentOrganisationUnitFromRights,
                DataId = data.Id
            });

            return encryptItems;
        }

        private async Task<List<PsrBatchRightItem>> OrganisationUnitInheritance(PsrData data, Guid parentOrganisationUnitId,
            Guid currentUserId, Func<Guid, Task<List<PsrBatchRightItem>>> encrypt = null)
        {
            var inheritanceMode =
                await _psrApi.ServiceClient.GetOption<PsrOptionList>("OrganisationUnitInheritance", _psrApi.CurrentUser);

            // Mode None disables inheritance; a missing option falls through to copying the
            // parent's rights.
            if (inheritanceMode?.ValueSelectedItem ==
                PsrOptionListDefaults.OrganisationUnitInheritanceMode.OrganisationUnitInheritanceModeNone
                    .ToString()) return new List<PsrBatchRightItem>();

            // In group mode nothing is copied when the parent is the current user, as happens when
            // Run defaulted it.
            if (inheritanceMode?.ValueSelectedItem ==
                PsrOptionListDefaults.OrganisationUnitInheritanceMode.OrganisationUnitInheritanceModeGroup
                    .ToString() && parentOrganisationUnitId == currentUserId) return new List<PsrBatchRightItem>();

            // Every right held on the parent unit is copied with propagate removed, the same
            // reduction SaveRightsFromTemplate applies to non-groups.
            var rights =
                (await _rightManager.GetLegitimateDataRights(parentOrganisationUnitId, false, false)).ToList();

            foreach (var right in rights)
            {
                right.Rights = right.Rights & ~PsrRights.RightPropagate;
            }

            return await SaveRightsFromDataRights(data, rights, currentUserId, encrypt);
        }

        private async Task<List<PsrBatchRightItem>> SaveRightsFromDataRights(PsrData data, List<PsrDataRight> rights,
            Guid currentUserId, Func<Guid, Task<List<PsrBatchRightItem>>> encrypt)
        {
            var batchItems = new List<PsrBatchRightItem>();

            foreach (var right in rights)
            {
                if (right.LegitimateId == currentUserId) continue;
                // Server key legitimates are not copied; a right whose Legitimate is null is kept.
                if (right.Legitimate?.DataType() == PsrEntityObjectType.EntityObjectTypeServerKey) continue;

                batchItems.Add(new PsrBatchRightItem
                {
                    ItemType = PsrBatchRightItemType.AddLegitimateDataRight,
                    DataId = data.Id,
                    LegitimateId = right.LegitimateId,
                    Rights = right.Rights
                });
            }

            await _rightManager.BatchUpdateRights(batchItems);
            
            return encrypt != null ? await CheckAndEncrypt(data, encrypt) : new List<PsrBatchRightItem>();
        }

        private async Task<List<PsrBatchRightItem>> CheckAndEncrypt(PsrData data, Func<Guid, Task<List<PsrBatchRightItem>>> encrypt)
        {
            // Only password items and containers reach the callback; any other object yields an
            // empty list.
            if (encrypt == null) return new List<PsrBatchRightItem>();

            // skip container items that are files
            if (data is PsrContainerItem item)
            {
                if (item.IsPasswordItem())
                {
                    return await encrypt(item.Id);
                }
            }

            if (data is PsrContainer container) return await encrypt(container.Id);

            return new List<PsrBatchRightItem>();
        }
    }
}

/*
 * Turns type names found in serialized payloads into local types when Newtonsoft.Json reads
 * embedded type information. This lets classes named under PsrDataLayer, PsrBusinessLayer and
 * JalrotorAuthOptionsLib bind to this API's own Psr-prefixed classes. BindToType compares typeName
 * exactly and case-sensitively against the listed strings, and assemblyName plays no part in any
 * listed case. Names that match nothing go to DefaultSerializationBinder, which resolves them
 * through normal assembly and type loading. The class holds no state.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Serialization;
using PsrApi.Data;
using PsrApi.Data.Behaviours;
using PsrApi.Data.Enums;
using PsrApi.Internals.InternalObjects;
using PsrApi.Synchronization;

namespace PsrApi.Internals.ServiceClients
{
    /// <summary>
    /// Only the reading direction is overridden. BindToName is inherited, so when this API writes
    /// type information it uses its local names, not the strings listed below.
    /// </summary>
    internal class InheritanceSerializationBinder : DefaultSerializationBinder
    {
        /// <summary>
        /// Specify an assembly and a type name to use and this method returns the Type to deserialize
        /// </summary>
        /// <param name="assemblyName">The name of the assembly.</param>
        /// <param name="typeName">The namespace and name of the type, separtated by a period.</param>
        /// <returns></returns>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // ReSharper disable once SwitchStatementMissingSomeCases
            switch (typeName)
            {
                #region database relevant:

                // Structure
                case "PsrDataLayer.Structure.JalrotorContainer":
                    // Most structure types follow one rule: the Jalrotor class under
                    // PsrDataLayer.Structure becomes the local class with the Psr prefix, for
                    // example JalrotorContainer to PsrContainer. A string that differs by one
                    // character misses its case and falls to the base binder.
                    return typeof(PsrContainer);
                case "PsrDataLayer.Structure.JalrotorContainerItem":
                    return typeof(PsrContainerItem);
                case "PsrDataLayer.Structure.JalrotorTag":
                    return typeof(PsrTag);
                case "PsrDataLayer.Structure.JalrotorPolicy":
                    return typeof(PsrPolicy);
                case "PsrDataLayer.Structure.JalrotorSeal":
                    return typeof(PsrSeal);
                case "PsrDataLayer.Structure.JalrotorSealKey":
                    return typeof(PsrSealKey);
                case "PsrDataLayer.Structure.JalrotorSealKeyRelease":
                    return typeof(PsrSealKeyRelease);
                case "PsrDataLayer.Structure.JalrotorDataRight":
                    return typeof(PsrDataRight);
                case "PsrDataLayer.Structure.JalrotorDataBinding":
                    return typeof(PsrDataBinding);
                case "PsrDataLayer.Structure.JalrotorLogbook":
                    return typeof(PsrLogbook);
                case "PsrDataLayer.Structure.JalrotorOption":
                    return typeof(PsrOption);
                case "PsrDataLayer.Structure.JalrotorOptionString":
                    return typeof(PsrOptionString);
                case "PsrDataLayer.Structure.JalrotorOptionPassword":
                    return typeof(PsrOptionPassword);
                case "PsrDataLayer.Structure.JalrotorOptionInteger":
                    return typeof(PsrOptionInteger);
                case "PsrDataLayer.Structure.JalrotorOptionDouble":
                    return typeof(PsrOptionDouble);
                case "PsrDataLayer.Structure.JalrotorOptionDateTime":
                    return typeof(PsrOptionDateTime);
                case "PsrDataLayer.Structure.JalrotorOptionBoolean":
                    return typeof(PsrOptionBoolean);
                case "PsrDataLayer.Structure.JalrotorOptionList":
                    return typeof(PsrOptionList);
                case "PsrDataLayer.Structure.JalrotorOptionFile":
                    return typeof(PsrOptionFile);
                case "PsrDataLayer.Structure.JalrotorOptionFolder":
                    return typeof(PsrOptionFolder);
                case "PsrDataLayer.Structure.JalrotorOptionTime":
                    return typeof(PsrOptionTime);
                case "PsrDataLayer.Structure.JalrotorOptionIntegerExt":
                    return typeof(PsrOptionIntegerExt);
                case "PsrDataLayer.Structure.JalrotorOptionDoubleExt":
                    return typeof(PsrOptionDoubleExt);
                case "PsrDataLayer.Structure.JalrotorOptionGlobalEncrypted":
                    return typeof(PsrOptionGlobalEncrypted);
                case "PsrDataLayer.Structure.JalrotorActiveDirectoryProfile":
                    return typeof(PsrActiveDirectoryProfile);
                case "PsrDataLayer.Structure.JalrotorApplication":
                    return typeof(PsrApplication);
                case "PsrDataLayer.Structure.JalrotorOrganisationUnit":
                    return typeof(PsrOrganisationUnit);
                case "PsrDataLayer.Structure.JalrotorOrganisationUnitUser":
                    return typeof(PsrOrganisationUnitUser);
                case "PsrDataLayer.Structure.JalrotorOrganisationUnitGroup":
                    return typeof(PsrOrganisationUnitGroup);
                case "PsrDataLayer.Structure.JalrotorServerKey":
                    return typeof(PsrServerKey);
                // Names under PsrBusinessLayer.DataObjects have no Jalrotor prefix; the local name
                // adds Psr, as in OrganisationUnitStructure to PsrOrganisationUnitStructure, so
                // the Jalrotor rule above does not produce these strings.
                case "PsrBusinessLayer.DataObjects.OrganisationUnitStructure":
                    return typeof(PsrOrganisationUnitStructure);
                case "PsrBusinessLayer.DataObjects.BatchRightItem":
                    return typeof(PsrBatchRightItem);
                case "PsrDataLayer.Structure.JalrotorRole":
                    return typeof(PsrRole);
                case "PsrDataLayer.Structure.JalrotorTemplateGroup":
                    return typeof(PsrTemplateGroup);
                case "PsrDataLayer.Structure.JalrotorDataRightTemplate":
                    return typeof(PsrDataRightTemplate);
                case "PsrDataLayer.Structure.JalrotorDataTagTemplate":
                    return typeof(PsrDataTagTemplate);
                // The server's name has no "Jalrotor" prefix here, unlike most of its neighbours.
                // The key has to be kept exactly as written.
                case "PsrDataLayer.Structure.TagGlobalUsageInfo":
                    return typeof(PsrTagGlobalUsageInfo);
                case "PsrDataLayer.Structure.JalrotorDataTag":
                    return typeof(PsrDataTag);
                case "PsrDataLayer.Structure.JalrotorContainerInfo":
                    return typeof(PsrContainerInfo);
                case "PsrDataLayer.Structure.JalrotorContainerInfoField":
                    return typeof(PsrContainerInfoField);
                case "PsrDataLayer.Structure.JalrotorDocumentData":
                    return typeof(PsrDocumentData);
                case "PsrBusinessLayer.DataObjects.ContainerItemHistoryBinding":
                    // The names differ beyond the prefix here: the trailing Binding of
                    // ContainerItemHistoryBinding is dropped, so PsrContainerItemHistory receives
                    // this payload. No rule links the two names, so renaming either side means
                    // editing this pair by hand.
                    return typeof(PsrContainerItemHistory);
                case "PsrBusinessLayer.DataObjects.ContainerHistory":
                    return typeof(PsrContainerHistory);
                case "PsrDataLayer.Structure.JalrotorSealTemplate":
                    return typeof(PsrSealTemplate);
                case "PsrDataLayer.Structure.JalrotorSealTemplateLegitimate":
                    return typeof(PsrSealTemplateLegitimate);
                case "PsrDataLayer.Structure.JalrotorNotifyTriggerAlert":
                    return typeof(PsrNotifyTriggerAlert);
                case "PsrDataLayer.Structure.JalrotorNotifyTriggerAlertAdditionalData":
                    return typeof(PsrNotifyTriggerAlertAdditionalData);
                case "PsrDataLayer.Structure.JalrotorNotifyTriggerConfig":
                    return typeof(PsrNotifyTriggerConfig);
                case "PsrDataLayer.Structure.NotifyTriggerConfigFilterObject":
                    // NotifyTriggerConfigFilterObject also comes without the Jalrotor prefix,
                    // while its neighbours JalrotorNotifyTriggerConfig and JalrotorNotifyTrigger
                    // carry it, so each string must follow the server's own spelling.
                    return typeof(PsrNotifyTriggerConfigFilterObject);
                case "PsrDataLayer.Structure.JalrotorNotifyTrigger":
                    return typeof(PsrNotifyTrigger);
                case "PsrDataLayer.Structure.JalrotorForwardingRule":
                    return typeof(PsrForwardingRule);

                //Filter objects
                case "PsrDataLayer.FilterObjects.ContainerListFilter":
                    return typeof(PsrContainerListFilter);
                case "PsrDataLayer.FilterObjects.ListFilter":
                    return typeof(PsrListFilter);



                // Transaction relevant
                case "PsrDataLayer.Synchronization.PsrTransactionLists":
                    // These synchronization names already carry the Psr prefix, so the server and
                    // local class names are the same and only the PsrDataLayer.Synchronization
                    // namespace in the string differs.
                    return typeof(PsrTransactionLists);
                case "PsrDataLayer.Synchronization.PsrTransactionReport":
                    return typeof(PsrTransactionReport);
                case "PsrDataLayer.Synchronization.PsrTransactionOperationType":
                    return typeof(PsrTransactionOperationType);
                case "PsrDataLayer.Synchronization.PsrIdMap":
                    return typeof(PsrIdMap);
                case "PsrDataLayer.Synchronization.PsrTargetTable":
                    return typeof(PsrTargetTable);
                case "PsrDataLayer.Synchronization.PsrTransactionState":
                    return typeof(PsrTransactionState);
                // A closed generic arrives as its full name: the base name, a backtick and the
                // number of type arguments (`1 for one), then each argument in double brackets
                // with its type name and assembly, here JalrotorContainer from PsrDataLayer. The
                // switch compares whole strings, so each closed form needs its own case, and an
                // argument written with version or culture details would not match. Nine arguments
                // are listed, from Container to Tag. A PsrTransaction over any other argument goes
                // to the base binder with the server's names unchanged.
                case "PsrDataLayer.Synchronization.PsrTransaction`1[[PsrDataLayer.Structure.JalrotorContainer, PsrDataLayer]]":
                    return typeof(PsrTransaction<PsrContainer>);
                case "PsrDataLayer.Synchronization.PsrTransaction`1[[PsrDataLayer.Structure.JalrotorContainerItem, PsrDataLayer]]":
                    return typeof(PsrTransaction<PsrContainerItem>);
                case "PsrDataLayer.Synchronization.PsrTransaction`1[[PsrDataLayer.Structure.JalrotorOrganisationUnitUser, PsrDataLayer]]":
                    return typeof(PsrTransaction<PsrOrganisationUnitUser>);
                case "PsrDataLayer.Synchronization.PsrTransaction`1[[PsrDataLayer.Structure.JalrotorOrganisationUnitGroup, PsrDataLayer]]":
                    return typeof(PsrTransaction<PsrOrganisationUnitGroup>);
                case "PsrDataLayer.Synchronization.PsrTransaction`1[[PsrDataLayer.Structure.JalrotorRole, PsrDataLayer]]":
                    return typeof(PsrTransaction<PsrRole>);
                case "PsrDataLayer.Synchronization.PsrTransaction`1[[PsrDataLayer.Structure.JalrotorDataBinding, PsrDataLayer]]":
                    return typeof(PsrTransaction<PsrDataBinding>);
                case "PsrDataLayer.Synchronization.PsrTransaction`1[[PsrDataLayer.Structure.JalrotorDataRight, PsrDataLayer]]":
                    return typeof(PsrTransaction<PsrDataRight>);
                case "PsrDataLayer.Synchronization.PsrTransaction`1[[PsrDataLayer.Structure.JalrotorDataTag, PsrDataLayer]]":
                    return typeof(PsrTransaction<PsrDataTag>);
                case "PsrDataLayer.Synchronization.PsrTransaction`1[[PsrDataLayer.Structure.JalrotorTag, PsrDataLayer]]":
                    return typeof(PsrTransaction<PsrTag>);


                // Behaviours to filter the properties of detail objects which are returned by the API
                case "PsrDataLayer.Behaviours.PsrBehaviours":
                    // Server and local class names are identical, but the case is still needed:
                    // the string holds the PsrDataLayer.Behaviours namespace, which the base
                    // binder would look up as written.
                    return typeof(PsrBehaviours);
                case "PsrDataLayer.Behaviours.PsrBehaviour":
                    return typeof(PsrBehaviour);
                case "PsrDataLayer.Behaviours.PsrIncludeBehaviour":
                    return typeof(PsrIncludeBehaviour);

                // Getting List Filters:
                case "PsrDataLayer.FilterObjects.ListFilterGroupDataObject":
                    // Each ListFilterGroupX maps to PsrListFilterGroupX. The ListFilterObject
                    // block below uses the same suffixes, so a filter kind that has both a group
                    // and an object needs a case in each block.
                    return typeof(PsrListFilterGroupDataObject);
                case "PsrDataLayer.FilterObjects.ListFilterGroupOrganisationUnit":
                    return typeof(PsrListFilterGroupOrganisationUnit);
                case "PsrDataLayer.FilterObjects.ListFilterGroupOrganisationUnitType":
                    return typeof(PsrListFilterGroupOrganisationUnitType);
                case "PsrDataLayer.FilterObjects.ListFilterGroupForm":
                    return typeof(PsrListFilterGroupForm);
                case "PsrDataLayer.FilterObjects.ListFilterGroupRight":
                    return typeof(PsrListFilterGroupRight);
                case "PsrDataLayer.FilterObjects.ListFilterGroupRightTemplate":
                    return typeof(PsrListFilterGroupRightTemplate);
                case "PsrDataLayer.FilterObjects.ListFilterGroupContent":
                    return typeof(PsrListFilterGroupContent);
                case "PsrDataLayer.FilterObjects.ListFilterGroupDocumentExtension":
                    return typeof(PsrListFilterGroupDocumentExtension);
                case "PsrDataLayer.FilterObjects.ListFilterGroupTag":
                    return typeof(PsrListFilterGroupTag);
                case "PsrDataLayer.FilterObjects.ListFilterGroupFavourite":
                    return typeof(PsrListFilterGroupFavourite);
                case "PsrDataLayer.FilterObjects.ListFilterGroupLogbook":
                    return typeof(PsrListFilterGroupLogbook);
                case "PsrDataLayer.FilterObjects.ListFilterGroupTrigger":
                    return typeof(PsrListFilterGroupTrigger);
                case "PsrDataLayer.FilterObjects.ListFilterGroupTriggerType":
                    return typeof(PsrListFilterGroupTriggerType);
                case "PsrDataLayer.FilterObjects.ListFilterGroupTriggerRead":
                    return typeof(PsrListFilterGroupTriggerRead);
                case "PsrDataLayer.FilterObjects.ListFilterGroupLogbookEvent":
                    return typeof(PsrListFilterGroupLogbookEvent);
                case "PsrDataLayer.FilterObjects.ListFilterGroupApplicationType":
                    return typeof(PsrListFilterGroupApplicationType);
                case "PsrDataLayer.FilterObjects.ListFilterGroupDataBinding":
                    return typeof(PsrListFilterGroupDataBinding);
                case "PsrDataLayer.FilterObjects.ListFilterGroupSeal":
                    return typeof(PsrListFilterGroupSeal);
                case "PsrDataLayer.FilterObjects.ListFilterGroupDeactivated":
                    return typeof(PsrListFilterGroupDeactivated);
                case "PsrDataLayer.FilterObjects.ListFilterGroupHasTag":
                    return typeof(PsrListFilterGroupHasTag);
                case "PsrDataLayer.FilterObjects.ListFilterGroupHasLock":
                    return typeof(PsrListFilterGroupHasLock);
                case "PsrDataLayer.FilterObjects.ListFilterGroupCredentialCheckResult":
                    return typeof(PsrListFilterGroupCredentialCheckResult);

                // Get List Filter Objects
                case "PsrDataLayer.FilterObjects.ListFilterObjectDataObject":
                    // List filter objects follow the same rule, ListFilterObjectX to
                    // PsrListFilterObjectX. Case order carries no meaning, since each string is
                    // matched on its own.
                    return typeof(PsrListFilterObjectDataObject);
                case "PsrDataLayer.FilterObjects.ListFilterObjectOrganisationUnit":
                    return typeof(PsrListFilterObjectOrganisationUnit);
                case "PsrDataLayer.FilterObjects.ListFilterObjectOrganisationUnitType":
                    return typeof(PsrListFilterObjectOrganisationUnitType);
                case "PsrDataLayer.FilterObjects.ListFilterObjectForm":
                    return typeof(PsrListFilterObjectForm);
                case "PsrDataLayer.FilterObjects.ListFilterObjectRight":
                    return typeof(PsrListFilterObjectRight);
                case "PsrDataLayer.FilterObjects.ListFilterObjectContent":
                    return typeof(PsrListFilterObjectContent);
                case "PsrDataLayer.FilterObjects.ListFilterObjectDocumentExtension":
                    return typeof(PsrListFilterObjectDocumentExtension);
                case "PsrDataLayer.FilterObjects.ListFilterObjectTag":
                    return typeof(PsrListFilterObjectTag);
                case "PsrDataLayer.FilterObjects.ListFilterObjectFavourite":
                    return typeof(PsrListFilterObjectFavourite);
                case "PsrDataLayer.FilterObjects.ListFilterObjectLogbook":
                    return typeof(PsrListFilterObjectLogbook);
                case "PsrDataLayer.FilterObjects.ListFilterObjectTrigger":
                    return typeof(PsrListFilterObjectTrigger);
                case "PsrDataLayer.FilterObjects.ListFilterObjectTriggerType":
                    return typeof(PsrListFilterObjectTriggerType);
                case "PsrDataLayer.FilterObjects.ListFilterObjectLogbookEvent":
                    return typeof(PsrListFilterObjectLogbookEvent);
                case "PsrDataLayer.FilterObjects.ListFilterObjectTriggerRead":
                    return typeof(PsrListFilterObjectTriggerRead);
                case "PsrDataLayer.FilterObjects.ListFilterObjectApplicationType":
                    return typeof(PsrListFilterObjectApplicationType);
                case "PsrDataLayer.FilterObjects.ListFilterObjectDataBinding":
                    return typeof(PsrListFilterObjectDataBinding);
                case "PsrDataLayer.FilterObjects.ListFilterObjectSeal":
                    return typeof(PsrListFilterObjectSeal);
                case "PsrDataLayer.FilterObjects.ListFilterObjectDeactivated":
                    return typeof(PsrListFilterObjectDeactivated);
                case "PsrDataLayer.FilterObjects.ListFilterObjectHasTag":
                    return typeof(PsrListFilterObjectHasTag);
                case "PsrDataLayer.FilterObjects.ListFilterObjectHasLock":
                    return typeof(PsrListFilterObjectHasLock);
                case "PsrDataLayer.FilterObjects.ListFilterObjectCredentialCheckResult":
                    return typeof(PsrListFilterObjectCredentialCheckResult);


                // Multi factor Authentication
                case "JalrotorAuthOptionsLib.AuthOption":
                    // Binds to the internal AuthOption, whose public fields, _resultValues among
                    // them, are what the serializer fills. Its OnDeserializing handler supplies a
                    // fresh lock object before those fields are set, so the indexer and
                    // SetFieldValue can lock on it once reading is done.
                    return typeof(AuthOption);
                case "System.Collections.Generic.Dictionary`2[[JalrotorAuthOptionsLib.AuthOption+RequiredFieldsFlags, JalrotorAuthOptionsLib],[System.String, mscorlib]]":
                    // The server dictionary has RequiredFieldsFlags keys, a type nested in
                    // AuthOption of JalrotorAuthOptionsLib (the plus sign marks nesting), and
                    // System.String values from mscorlib. It binds to
                    // Dictionary<PsrMultiFactorField, string>, the type of
                    // AuthOption._resultValues, so each key the server writes has to convert to a
                    // PsrMultiFactorField.
                    return typeof(Dictionary<PsrMultiFactorField, string>);

                #endregion

                default:
                    // Every name not listed, system types included, is resolved by
                    // DefaultSerializationBinder from assemblyName and typeName. This also covers
                    // any type whose server and local full names are the same.
                    return base.BindToType(assemblyName, typeName);
            }
        }
    }
}

using PsrApi.Data;
using PsrApi.Data.Behaviours;
using PsrApi.Data.Enums;
using PsrApi.Synchronization;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PsrApi.Internals.ServiceClients
{
    /// <summary>
    /// Einstiegspunkt für einen synchronen Datenaustausch mit der Vibe-Webanwendung. 
    /// </summary>
    internal class PsrWebServiceClient : PsrWebServiceClientBase
    {
        /// <summary>
        /// Gibt eine Liste mit allen im ausgewählten Active Directory angelegten Benutzernamen zurück. Diese Funktion versucht alle
        /// PSR Benutzer mit einer vorhandenen Active Directory Einstellung zu matchen, und das AD Login an den zuständigen Cloud Login
        /// Accounts entsprechend zu hinterlegen / zu entfernen.
        /// </summary>
        /// <param name="filter">Ein PsrListFilter, der Domain als Option enthält.</param>
        /// <returns>Eine Liste aller PSR Benutzer, die dem ausgewählten Active Directory angehören.</returns>
        /// <exception cref="ServiceRequestException">Ein fehlerhafter Aufruf der Methode, z.B. Exceptions bei der Verarbeitung.</exception> 
        internal Task<IEnumerable<PsrActiveDirectoryProfile>> GetActiveDirectoryProfileList(PsrListFilter filter)
        {
            // Each request is an anonymous object, so the property names, taken from the parameter
            // names, become the JSON field names the server reads. Renaming a parameter therefore
            // changes the wire format, even though the C# still compiles. The same holds for every
            // method in this class.
            var request = new { filter };
            // The second argument is the endpoint name as the server knows it and must match
            // exactly, including its spelling. Names such as "GetLogbookEntrys",
            // "UpdateDoubleoption" and "GetTriggerObjektConfigList" are used in that form and must
            // stay that way.
            return PostAndReturn<IEnumerable<PsrActiveDirectoryProfile>>(request, "GetActiveDirectoryProfileList");
        }

        #region Application
        /// <summary>
        /// Gibt den PsrListFilter der PsrApplication zurück.
        /// </summary>
        /// <param name="defaultFilter">true, wenn der Standardfilter zurückgegeben werden soll, false für den aktuell gefilterten.</param>
        /// <returns>PsrListFilter für Applications</returns>
        internal Task<PsrListFilter> GetApplicationListFilter(bool defaultFilter)
        {
            var request = new { defaultFilter };
            return PostAndReturn<PsrListFilter>(request, "GetApplicationListFilter");
        }

        /// <summary>
        /// Gibt die PsrApplication Liste zurück.
        /// </summary>
        /// <param name="filter">PsrListFilter, der verwendet werden soll.</param>
        /// <returns>Anwendungs Liste</returns>
        internal Task<IEnumerable<PsrApplication>> GetApplicationList(PsrListFilter filter)
        {
            var request = new { filter };
            return PostAndReturn<IEnumerable<PsrApplication>>(request, "GetApplicationList");
        }

        /// <summary>
        /// Gibt die angegebene Anwendung zurück.
        /// </summary>
        /// <param name="id">Die ID der gewünschten Anwendung.</param>
        /// <returns>Die gewünschte Anwendung.</returns>
        internal Task<PsrApplication> GetApplication(Guid id)
        {
            var request = new { id };
            return PostAndReturn<PsrApplication>(request, "GetApplication");
        }

        /// <summary>
        /// Fügt die übergebene Anwendung hinzu.
        /// </summary>
        /// <param name="application">Die hinzuzufügende Anwendung.</param>
        /// <returns>Die übergebene Anwendung.</returns>
        internal Task<PsrApplication> AddApplication(PsrApplication application)
        {
            var request = new { application };
            return PostAndReturn<PsrApplication>(request, "AddApplication");
        }

        /// <summary>
        /// Aktualisiere die angegebene Anwendung.
        /// </summary>
        /// <param name="application">Die Anwendung, die aktualisiert werden soll.</param>
        /// <returns>Die übergebene Anwendung.</returns>
        internal Task<PsrApplication> UpdateApplication(PsrApplication application)
        {
            var request = new { application };
            return PostAndReturn<PsrApplication>(request, "UpdateApplication");
        }
        #endregion

        #region DataBinding
        /// <summary>
        /// Fügt die Zuordnung der übergebenen Informationen hinzu.
        /// </summary>
        /// <param name="dataId">Die Id des zugordneten Objekts.</param>
        /// <param name="dataType">Der Typ des zugeordneten Objekts.</param>
        /// <param name="parentId">Die Id des übergeordneten Objekts.</param>
        /// <param name="parentType">Der Typ des übergeordneten Objekts.</param>
        internal Task AddDataBinding(Guid dataId, PsrEntityObjectType dataType, Guid parentId, PsrEntityObjectType parentType)
        {
            // All four values go in one request. The data side and the parent side are separate
            // fields, so swapping ids or types between them changes the meaning of the binding.
            var request = new { dataId, dataType, parentId, parentType };
            return Post(request, "AddDataBinding");
        }

        /// <summary>
        /// Entfernt alle Bindungen, an denen die angegebene Id beteiligt ist.
        /// </summary>
        /// <param name="id">Die Id, deren Verknüpfungen entfernt werden soll.</param>
        internal Task RemoveAllDataBinding(Guid id, PsrEntityObjectType? parentType = null)
        {
            // parentType is optional. When it is omitted, the request still contains the field,
            // holding null.
            var request = new { id, parentType };
            return Post(request, "RemoveAllDataBinding");
        }

        /// <summary>
        /// Gibt alle Zuordnungen zu einer bestimmten Id.
        /// </summary>
        /// <param name="dataId">Die Id zu der die Zuordnungen gehören sollen.</param>
        /// <param name="parentType">Der Typ Zuordnung welche zurückgegeben werden soll (Folder or Container)</param>
        /// <returns>Eine Liste an PsrDataBinding welche der angegebenen Id gehören.</returns>
        internal Task<IEnumerable<PsrDataBinding>> GetDataBindingByData(Guid dataId, PsrEntityObjectType? parentType)
        {
            // parentType is nullable and has no default here, so callers must state it explicitly,
            // even if the value is null.
            var request = new { dataId, parentType };
            return PostAndReturn<IEnumerable<PsrDataBinding>>(request, "GetDataBindingByData");
        }

        /// <summary>
        /// Gibt alle Zuordnungen einer bestimmten Id.
        /// </summary>
        /// <param name="parentId">Die Id von der auslösenden Id.</param>
        /// <param name="dataType">Der Typ der zugeordneten Objekte.</param>
        /// <returns>Eine Liste an PsrDataBindings in dener der Wert der ID übergeben wurde.</returns>
        internal Task<IEnumerable<PsrDataBinding>> GetDataBindingsByParent(Guid parentId, PsrEntityObjectType? dataType = null)
        {
            // dataType defaults to null and is sent as part of the request either way.
            var request = new { parentId, dataType };
            return PostAndReturn<IEnumerable<PsrDataBinding>>(request, "GetDataBindingsByParent");
        }

        /// <summary>
        /// löscht die angegebene Id in der Tabelle Zuordnung.
        /// </summary>
        /// <param name="id">Id vom Container.</param>
        /// <param name="parentId">Id des übergeordnetlen Elementes.</param>
        internal Task RemoveDataBinding(Guid id, Guid parentId)
        {
            // Both ids are required; the removal is identified by the pair, not by id alone.
            var request = new { id, parentId };
            return Post(request, "RemoveDataBinding");
        }
        #endregion

        #region DataContainer
        /// <summary>
        /// Gibt den PsrListFilter für einen Container zurück.
        /// </summary>
        /// <param name="containerType">Der PsrContainerType des zu verwendenden Containers.</param>
        /// <param name="defaultFilter">true, wenn der Standardfilter zurückgegeben werden soll, false wenn der aktuell gesetzte Filter zurückgegeben werden soll.</param>
        /// <returns>Der PsrListFilter für den angegebenen Container.</returns>
        internal Task<PsrContainerListFilter> GetContainerListFilter(PsrContainerType containerType, bool defaultFilter)
        {
            var request = new { containerType, defaultFilter };
            return PostAndReturn<PsrContainerListFilter>(request, "GetContainerListFilter");
        }

        /// <summary>
        /// Gibt eine Liste von Containern zurück, die   den übergebenen Filterkriterien entsprechen.
        /// </summary>
        /// <param name="containerType">Der PsrContainerType, nach dem sortiert werden soll.</param>
        /// <param name="filter">Der anzuwendende PsrListFilter.</param>
        /// <param name="behaviours">Enthält weitere Informationen zu den zu erfüllenden Bedingungen.</param>
        /// <returns>Die Containerliste mit dem PsrContainerType entsprechenden Inhalten.</returns>
        internal Task<IEnumerable<PsrContainer>> GetContainerList(PsrContainerType containerType, PsrContainerListFilter filter, PsrBehaviours behaviours = null)
        {
            // behaviours defaults to null and is forwarded unchanged.
            var request = new { containerType, filter, behaviours };
            return PostAndReturn<IEnumerable<PsrContainer>>(request, "GetContainerList");
        }

        /// <summary>
        /// This method takes the same containerType and filter fields as GetContainerList but no
        /// behaviours. It returns only a count, which is deserialized as an int.
        /// </summary>
        internal Task<int> GetContainerCount(PsrContainerType containerType, PsrContainerListFilter filter)
        {
            var request = new { containerType, filter };
            return PostAndReturn<int>(request, "GetContainerCount");
        }

        /// <summary>
        /// Gibt ein Container-Objekt mit der übergebenen ID zurück.
        /// </summary>
        /// <param name="id">Die ID des Containers.</param>
        /// <returns>Der Container.</returns>
        internal Task<PsrContainer> GetContainer(Guid id)
        {
            var request = new { id };
            return PostAndReturn<PsrContainer>(request, "GetContainer");
        }

        /// <summary>
        /// Ändert einen Container mit der übergebenen ID.
        /// </summary>
        /// <param name="container">Der Container.</param>
        /// <param name="behaviours">Verhalten das für den Request genutzt wird</param>
        internal Task<PsrContainer> UpdateContainer(PsrContainer container, PsrBehaviours behaviours = null)
        {
            // behaviours is optional and is sent alongside the container. The result is the
            // container as returned by the server.
            var request = new { container, behaviours };
            return PostAndReturn<PsrContainer>(request, "UpdateContainer");
        }

        internal Task<PsrContainer> AddContainer(PsrContainer container, Guid? organisationUnitId)
        {
            // notifyTriggerDomainLogging is always sent as true; callers cannot turn it off
            // through this method. The organisation unit id may be null and is passed on
            // unchanged.
            var request = new { container, organisationUnitId, notifyTriggerDomainLogging = true };
            return PostAndReturn<PsrContainer>(request, "AddContainer");
        }

        /// <summary>
        /// Fügt für das Containerobjekt mit dem übergebenen Containertyp ein PsrContainerItem unter Berücksichtigung der Dateneinstellungen hinzu.
        /// </summary>
        /// <param name="containerItemType">Legt fest, wie die PsrProtectedValue behandelt wird.</param>
        internal Task<PsrContainerItem> InitContainerItem(PsrContainerItemType containerItemType)
        {
            var request = new { containerItemType };
            return PostAndReturn<PsrContainerItem>(request, "InitContainerItem");
        }

        /// <summary>
        /// Löscht einen Container vollständig.
        /// Das DataObject wird gelöscht.
        /// </summary>
        /// <param name="container">Der PsrContainer.</param>
        internal Task DeleteContainer(PsrContainer container)
        {
            // The whole container object is serialized, not just its id.
            var request = new { container };
            return Post(request, "DeleteContainer");
        }

        /// <summary>
        /// Gibt ein Container-Objekt mit dem übergebenen Feld mit der angegebenen ID zurück.
        /// </summary>
        /// <param name="itemId">Das Feld dessen Wert ausgelesen werden soll.</param>
        /// <param name="reason">Grund, warum der Wert aus dem Feld ausgelesen wird.</param>
        /// <returns>Das Feld.</returns>
        internal Task<PsrContainerItem> GetContainerItemWithSecretValue(Guid itemId, string reason = "")
        {
            // reason defaults to an empty string, so a caller that omits it still sends the field,
            // just with an empty value.
            var request = new { itemId, reason };
            return PostAndReturn<PsrContainerItem>(request, "GetContainerItemWithSecretValue");
        }

        /// <summary>
        /// get containeritem by given id.
        /// </summary>
        /// <param name="itemId">Id.</param>
        internal Task<PsrContainerItem> GetContainerItem(Guid itemId)
        {
            var request = new { itemId };
            return PostAndReturn<PsrContainerItem>(request, "GetContainerItem");
        }

        /// <summary>
        /// Returns the Ids of OrganisationUnits in which the container is included. Only the OrganisationUnits in which the user has at Least ReadRights are returned.
        /// </summary>
        /// <param name="dataId">Id of the Container.</param>
        internal Task<IList<Guid>> GetContainerInvolvedOrganisationUnit(Guid dataId)
        {
            // The result is deserialized as IList<Guid>. According to the summary, only units with
            // at least read rights are included.
            var request = new { dataId };
            return PostAndReturn<IList<Guid>>(request, "GetContainerInvolvedOrganisationUnit");
        }

        /// <summary>
        /// Both the type and the id are sent; the id alone does not select the history.
        /// </summary>
        internal Task<IEnumerable<PsrContainerHistory>> GetContainerHistoryList(PsrContainerType containerType, Guid id)
        {
            var request = new { containerType, id };
            return PostAndReturn<IEnumerable<PsrContainerHistory>>(request, "GetContainerHistoryList");
        }

        internal Task<PsrContainer> CloneContainer(Guid baseContainerId)
        {
            // Only the source id is sent. The result is a new container object deserialized from
            // the response.
            var request = new { baseContainerId };
            return PostAndReturn<PsrContainer>(request, "CloneContainer");
        }

        internal Task<PsrContainer> InitContainer(PsrContainerType containerType)
        {
            // The only input is the container type; the server builds the returned container.
            var request = new { containerType };
            return PostAndReturn<PsrContainer>(request, "InitContainer");
        }

        internal Task<PsrCredentialCheck> GetCredentialCheck(Guid containerId)
        {
            var request = new { containerId };
            // The check is requested by container id alone.
            return PostAndReturn<PsrCredentialCheck>(request, "GetCredentialCheck");
        }
        #endregion DataContainer

        #region ForwardRules
        /// <summary>
        /// Fügt eine neue forwarding rule ein.
        /// </summary>
        /// <param name="rule">ForwardingRule die eingefügt werden soll.</param>
        /// <returns>Gibt die gerade eingefügte forwardingrule zurück.</returns>
        internal Task<PsrForwardingRule> AddForwardingRule(PsrForwardingRule rule)
        {
            var request = new { rule };
            return PostAndReturn<PsrForwardingRule>(request, "AddForwardingRule");
        }

        /// <summary>
        /// aktualisiert die angegebene ForwardingRule.
        /// </summary>
        /// <param name="rule">Das zu aktualisierende PsrForwardingRule-Objekt.</param>
        /// <returns>Gibt die geupdatete forwardingrule zurück.</returns>
        internal Task<PsrForwardingRule> UpdateForwardingRule(PsrForwardingRule rule)
        {
            var request = new { rule };
            return PostAndReturn<PsrForwardingRule>(request, "UpdateForwardingRule");
        }

        /// <summary>
        /// Löscht die Forwardingrule.
        /// </summary>
        /// <param name="rule">PsrForwardingRule-Objekt, das gelöscht werden soll.</param>
        internal Task DeleteForwardingRule(PsrForwardingRule rule)
        {
            var request = new { rule };
            return Post(request, "DeleteForwardingRule");
        }

        /// <summary>
        /// Gibt eine Liste mit Forwardingrules zurück.
        /// </summary>
        /// <returns>Eine Liste mit forwardingrules.</returns>
        internal Task<IEnumerable<PsrForwardingRule>> GetForwardingRuleList()
        {
            // An anonymous type with no members is sent, so the body is an empty JSON object
            // rather than no body at all.
            var request = new { };
            return PostAndReturn<IEnumerable<PsrForwardingRule>>(request, "GetForwardingRuleList");
        }
        #endregion ForwardRules

        #region Logbook
        /// <summary>
        /// Gibt eine Liste von Logbookeinträgen gemäß des übergebenen Filters zurück.
        /// </summary>
        /// <param name="filter">Ein PsrListFilter, der die Einschränkungen enthält.</param>
        /// <returns>Eine Liste von passenden Logbookeinträgen.</returns>
        internal Task<IEnumerable<PsrLogbook>> GetLogbookEntrys(PsrListFilter filter)
        {
            var request = new { filter };
            return PostAndReturn<IEnumerable<PsrLogbook>>(request, "GetLogbookEntrys");
        }

        /// <summary>
        /// Fügt einen neuen Logbookeintrag hinzu.
        /// </summary>
        /// <param name="logbookEvent">Das eingetretene PsrLogbookEvent.</param>
        /// <param name="dataIds">Die Ids der betroffenen Datenobjekte.</param>
        /// <param name="dataType">Welches Datenobjekt vom Event betroffen ist.</param>
        /// <param name="info">Zusätzliche Informationen zum Event (optional).</param>
        internal Task AddLogbookEntries(PsrLogbookEvent logbookEvent, List<Guid> dataIds, PsrEntityObjectType dataType, string info = "")
        {
            // dataIds is a list, so one call logs one event for several objects. info defaults to
            // an empty string.
            var request = new { logbookEvent, dataIds, dataType, info };
            return Post(request, "AddLogbookEntries");
        }

        /// <summary>
        /// Gibt einen einzelnen Logbookeintrag zurück.
        /// </summary>
        /// <param name="logbookEntryId">Die ID des Logbookeintrags.</param>
        /// <returns>Der Logbookeintrag.</returns>
        internal Task<PsrLogbook> GetSingleLogbookEntry(Guid logbookEntryId)
        {
            var request = new { logbookEntryId };
            return PostAndReturn<PsrLogbook>(request, "GetSingleLogbookEntry");
        }

        /// <summary>
        /// Gibt den PsrListFilter der PsrLogbooks zurück.
        /// </summary>
        /// <param name="defaultFilter">true, wenn der Standardfilter zurückgegeben werden soll, false für den aktuell gefilterten.</param>
        /// <returns>PsrListFilter für Logbooks.</returns>
        internal Task<PsrListFilter> GetLogbookListFilter(bool defaultFilter)
        {
            var request = new { defaultFilter };
            return PostAndReturn<PsrListFilter>(request, "GetLogbookListFilter");
        }

        /// <summary>
        /// The same filter shape as for GetLogbookEntrys is sent, but only a count comes back.
        /// </summary>
        internal Task<int> GetLogbookCount(PsrListFilter filter)
        {
            var request = new { filter };
            return PostAndReturn<int>(request, "GetLogbookCount");
        }

        internal Task<bool> IsSmtpConfigured()
        {
            // The request sends no parameters; the result depends only on the session and the
            // server.
            var request = new { };
            return PostAndReturn<bool>(request, "IsSmtpConfigured");
        }
        #endregion

        #region Option
        /// <summary>
        /// Rückgabe einzelner Option.
        /// </summary>
        /// <typeparam name="TOption">Typ der zurückgegebenen Option.</typeparam>
        /// <param name="name">Name.</param>
        /// <param name="data">PsrData Objekt.</param>
        internal Task<TOption> GetOption<TOption>(string name, PsrData data) where TOption : PsrOption
        {
            // TOption only fixes how the response is deserialized. The request itself carries just
            // the name and data, so the caller must pick the type that matches the stored option.
            var request = new { name, data };
            return PostAndReturn<TOption>(request, "GetOption");
        }

        internal Task<List<PsrOption>> GetOptions(List<PsrOptionGroup> groups, PsrData data)
        {
            // The groups list and data are sent together, and a single list of options comes back
            // for all groups.
            var request = new { groups, data };
            return PostAndReturn<List<PsrOption>>(request, "GetOptions");
        }

        internal Task UpdateStringOption(string name, string category, PsrOptionGroup group, string value, Guid? dataId) 
        {
            // This method, and the UpdateXOption methods that follow, share the same field layout.
            // Only the type of value and the endpoint name differ, so the endpoint name determines
            // how value is stored.
            var request = new { name, category, group, value, dataId };
            return Post(request, "UpdateStringOption");
        }

        internal Task UpdatePasswordOption(string name, string category, PsrOptionGroup group, string value, Guid? dataId)
        {
            var request = new { name, category, group, value, dataId };
            // value is the plain string parameter here; any protection of it is outside this
            // method.
            return Post(request, "UpdatePasswordOption");
        }

        internal Task UpdateGlobalEncryptedOption(string name, string category, PsrOptionGroup group, byte[] value, Guid? dataId)
        {
            // value is a byte array and is serialized as such by Json.NET, which by default writes
            // byte arrays as a base64 string.
            var request = new { name, category, group, value, dataId };
            return Post(request, "UpdateGlobalEncryptedOption");
        }

        internal Task UpdateIntegerOption(string name, string category, PsrOptionGroup group, int value, Guid? dataId)
        {
            // The value is an int.
            var request = new { name, category, group, value, dataId };
            return Post(request, "UpdateIntegerOption");
        }

        internal Task UpdateDoubleoption(string name, string category, PsrOptionGroup group, double value, Guid? dataId)
        {
            // The endpoint name keeps its lower-case "option" and must not be normalized.
            var request = new { name, category, group, value, dataId };
            return Post(request, "UpdateDoubleoption");
        }

        /// <summary>
        /// This method is async and awaits Post, while its siblings return the Post task directly.
        /// Because of that, an exception thrown synchronously inside Post is captured in the
        /// returned Task here instead of being raised at the call site.
        /// </summary>
        internal async Task UpdateDateTimeOption(string name, string category, PsrOptionGroup group, DateTime value, Guid? dataId)
        {
            var request = new { name, category, group, value, dataId };
            await Post(request, "UpdateDateTimeOption");
        }

        internal Task UpdateBooleanOption(string name, string category, PsrOptionGroup group, bool value, Guid? dataId)
        {
            var request = new { name, category, group, value, dataId };
            // The value is a bool.
            return Post(request, "UpdateBooleanOption");
        }

        internal Task UpdateListOption(string name, string category, PsrOptionGroup group, string value, Guid? dataId)
        {
            var request = new { name, category, group, value, dataId };
            // The list value is passed as a single string.
            return Post(request, "UpdateListOption");
        }

        internal Task UpdateFileOption(string name, string category, PsrOptionGroup group, string value, Guid? dataId)
        {
            var request = new { name, category, group, value, dataId };
            // The file option value is passed as a string.
            return Post(request, "UpdateFileOption");
        }

        internal Task UpdateFolderOption(string name, string category, PsrOptionGroup group, string value, Guid? dataId)
        {
            var request = new { name, category, group, value, dataId };
            // The folder option value is passed as a string.
            return Post(request, "UpdateFolderOption");
        }

        internal Task UpdateTimeOption(string name, string category, PsrOptionGroup group, int value, Guid? dataId)
        {
            var request = new { name, category, group, value, dataId };
            // The time option value is passed as an int rather than as a time type.
            return Post(request, "UpdateTimeOption");
        }
        internal Task UpdateIntegerExtOption(string name, string category, PsrOptionGroup group, int value, Guid? dataId)
        {
            var request = new { name, category, group, value, dataId };
            // This sends the same fields as UpdateIntegerOption, but to a different endpoint.
            return Post(request, "UpdateIntegerExtOption");
        }

        internal Task UpdateDoubleExtOption(string name, string category, PsrOptionGroup group, double value, Guid? dataId)
        {
            var request = new { name, category, group, value, dataId };
            // This sends the same fields as UpdateDoubleoption, but to a different endpoint.
            return Post(request, "UpdateDoubleExtOption");
        }

        internal Task UpdateCollectionOption(string name, string collection, string value, Guid? dataId)
        {
            var request = new { name, collection, value, dataId };
            // Collection options carry no category or group field, unlike the other option
            // updates.
            return Post(request, "UpdateCollectionOption");
        }

        internal Task DeleteOption(string name, Guid? dataId)
        {
            var request = new { name, dataId };
            // The option is identified by name and by an optional data id.
            return Post(request, "DeleteOption");
        }

        internal Task DeleteCollectionOption(string name, string collection, Guid? dataId)
        {
            var request = new { name, collection, dataId };
            // collection is sent in addition to the name, to address the entry within a
            // collection.
            return Post(request, "DeleteCollectionOption");
        }

        internal Task DeleteDataOptions(List<PsrOptionGroup> groups, Guid dataId)
        {
            var request = new { groups, dataId };
            // dataId is not nullable here, so this always targets a specific data object.
            return Post(request, "DeleteDataOptions");
        }
        #endregion Option

        #region OrganisationUnit
        internal Task<IEnumerable<PsrOrganisationUnit>> GetOrganisationUnitList(PsrListFilter filter)
        {
            var request = new { filter };
            // This is the list query for organisation units; paging and sorting travel inside the
            // filter.
            return PostAndReturn<IEnumerable<PsrOrganisationUnit>>(request, "GetOrganisationUnitList");
        }

        internal Task<PsrListFilter> GetOrganisationUnitListFilter(bool defaultFilter)
        {
            var request = new { defaultFilter };
            // defaultFilter chooses between the default filter and the currently stored one.
            return PostAndReturn<PsrListFilter>(request, "GetOrganisationUnitListFilter");
        }

        /// <summary>
        /// Liefert Organisationseinheitstruktur als Objektliste zurück.
        /// </summary>
        /// <returns>Die Organisationseinheitstruktur-Objekt-Liste.</returns>
        internal Task<IEnumerable<PsrOrganisationUnitStructure>> GetOrganisationUnitStructure(PsrListFilter listFilter)
        {
            var request = new { listFilter };
            // The field is named listFilter, not filter as in the other list calls, because the
            // parameter is named that way.
            return PostAndReturn<IEnumerable<PsrOrganisationUnitStructure>>(request, "GetOrganisationUnitStructure");
        }

        /// <summary>
        /// Trifft eine Abfrage an die Datenbank nach einem einzelnen OrganisationUnitUser-Datensatzes.
        /// </summary>
        /// <param name="userId">Die UserID zu welchem die Anfrage gestellt werden soll.</param>
        /// <returns>Datenbankabfrage zum angegebenen OrganisationUnitUser.</returns>
        /// <exception cref="PsrApi.Exceptions.ServiceRequestException">Ein fehlerhafter Aufruf der Methode, z.B. Exceptions bei der Verarbeitung.</exception> 
        internal Task<PsrOrganisationUnitUser> GetOrganisationUnitUser(Guid userId)
        {
            var request = new { userId };
            return PostAndReturn<PsrOrganisationUnitUser>(request, "GetOrganisationUnitUser");
        }

        internal Task<PsrOrganisationUnitGroup> GetOrganisationUnitGroup(Guid groupId)
        {
            // Only the group id is sent.
            var request = new { groupId };

            return PostAndReturn<PsrOrganisationUnitGroup>(request, "GetOrganisationUnitGroup");
        }

        internal Task<IEnumerable<PsrOrganisationUnitUser>> GetOrganisationUnitUserList(PsrListFilter filter)
        {
            var request = new { filter };
            return PostAndReturn<IEnumerable<PsrOrganisationUnitUser>>(request, "GetOrganisationUnitUserList");
        }

        /// <summary>
        /// Ändert das Passwort des PsrCurrentUsers.
        /// </summary>
        /// <param name="userId">Die Id des Users, dessen Passwort geändert wird.</param>
        /// <param name="oldHash">Hash des alten Passwortes.</param>
        /// <param name="newHash">Hash des neuen Passwortes.</param>
        /// <param name="newSalt">Salt des neuen Passwortes.</param>
        /// <param name="newEncryptedPrivateKey">Der neue private Key mit neuem Passwort verschlüsselt.</param>
        internal Task ChangeOrganisationUnitPassword(Guid userId, byte[] oldHash, byte[] newHash, byte[] newSalt, byte[] newEncryptedPrivateKey)
        {
            // Only hashes, the salt and the re-encrypted private key are sent; no plain password
            // is part of the request. All four byte arrays travel in one call, so they must belong
            // together.
            var request = new
            {
                userId,
                oldHash,
                newHash,
                newSalt,
                newEncryptedPrivateKey
            };
            return Post(request, "ChangeOrganisationUnitPassword");
        }

        internal Task<IList<Guid>> GetUserInvolvedOrganisationUnit(Guid dataId)
        {
            var request = new { dataId };
            // The result is the list of unit ids that involve the user.
            return PostAndReturn<IList<Guid>>(request, "GetUserInvolvedOrganisationUnit");
        }

        internal Task<IList<Guid>> GetGroupInvolvedOrganisationUnit(Guid dataId)
        {
            var request = new { dataId };
            // The result is the list of unit ids that involve the group.
            return PostAndReturn<IList<Guid>>(request, "GetGroupInvolvedOrganisationUnit");
        }

        internal Task<string> GetOrganisationUnitImageSource(Guid organisationId)
        {
            var request = new { organisationId };
            // The image source is returned as a string.
            return PostAndReturn<string>(request, "GetOrganisationUnitImageSource");
        }
        internal Task<bool> HasUserMasterKeyMode(Guid id)
        {
            var request = new { id };
            // The result is a plain bool for the user id.
            return PostAndReturn<bool>(request, "HasUserMasterKeyMode");
        }
        internal Task<bool> HasGroupMasterKeyMode(Guid id)
        {
            var request = new { id };
            // The result is a plain bool for the group id.
            return PostAndReturn<bool>(request, "HasGroupMasterKeyMode");
        }

        /// <summary>
        /// Fügt den PsrGroup hinzu.
        /// </summary>
        /// <param name="group">Die PsrGroup, die hinzugefügt werden soll. </param>
        /// <param name="publicKey">Der User Public Key.</param>
        /// <param name="encryptedGroupPrivateKey">Der User Private Key verschlüsselt.</param>
        /// <param name="parentOrganisationUnitId">Id der übergeordneten OU.</param>
        internal Task<PsrOrganisationUnitGroup> AddOrganisationUnitGroup(PsrOrganisationUnitGroup group, byte[] publicKey, byte[] encryptedGroupPrivateKey, Guid? parentOrganisationUnitId = null)
        {
            // The public key and the encrypted private key are sent with the group in the same
            // request. parentOrganisationUnitId is optional and defaults to null.
            var request = new
            {
                group,
                publicKey,
                encryptedGroupPrivateKey,
                parentOrganisationUnitId
            };
            return PostAndReturn<PsrOrganisationUnitGroup>(request, "AddOrganisationUnitGroup");
        }

        /// <summary>
        /// Aktualisiert die Gruppe.
        /// </summary>
        /// <param name="organisationUnitGroup">Die zu ändernde Gruppe.</param>
        internal Task UpdateOrganisationUnitGroup(PsrOrganisationUnitGroup organisationUnitGroup)
        {
            // The field name organisationUnitGroup comes from the parameter name, not from "group"
            // as used in AddOrganisationUnitGroup.
            var request = new
            {
                organisationUnitGroup
            };

            return Post(request, "UpdateOrganisationUnitGroup");
        }

        /// <summary>
        /// Löscht die Gruppe.
        /// </summary>
        /// <param name="organisationUnitGroup">Das zu löschendes Gruppeobjekt.</param>
        internal Task DeleteOrganisationUnitGroup(PsrOrganisationUnitGroup organisationUnitGroup)
        {
            // The whole group object is serialized for the delete.
            var request = new
            {
                organisationUnitGroup
            };

            return Post(request, "DeleteOrganisationUnitGroup");
        }

        /// <summary>
        /// Fügt den PsrUser der Datenbank hinzu.
        /// </summary>
        /// <param name="user">Der PsrUser, der hinzugefügt wird.</param>
        /// <param name="userPasswordHash">Der Hash des Passwort anhand dem der private Key verschlüsselt wird.</param>
        /// <param name="userPasswordSalt">Der Salt des Passwort anhand dem der private Key verschlüsselt wird.</param>
        /// <param name="publicKey">Der User Public Key.</param>
        /// <param name="encryptedUserPrivateKey">Der User Private Key verschlüsselt.</param>
        /// <param name="encryptedCurrentUserPrivateKey">Der User Private Key verschlüsselt mit den PsrCurrentUser Credentials.</param>
        /// <param name="parentOrganisationUnitId">Id der übergeordneten OU.</param>
        internal Task<PsrOrganisationUnitUser> AddOrganisationUnitUser(
            PsrOrganisationUnitUser user, 
            byte[] userPasswordHash, 
            byte[] userPasswordSalt, 
            byte[] publicKey, 
            byte[] encryptedUserPrivateKey, 
            byte[] encryptedCurrentUserPrivateKey,
            Guid? parentOrganisationUnitId = null)
        {
            // Seven fields go in one request. The user private key is sent twice: once encrypted
            // for the user, and once encrypted with the current user's credentials.
            var request = new
            {
                user,
                userPasswordHash,
                userPasswordSalt,
                publicKey,
                encryptedUserPrivateKey,
                encryptedCurrentUserPrivateKey,
                parentOrganisationUnitId
            };

            return PostAndReturn<PsrOrganisationUnitUser>(request, "AddOrganisationUnitUser");
        }

        /// <summary>
        /// Aktualisiert den übergebenen Benutzer.
        /// </summary>
        /// <param name="organisationUnitUser">Der PsrUSer.</param>
        internal Task UpdateOrganisationUnitUser(PsrOrganisationUnitUser organisationUnitUser)
        {
            // The field name organisationUnitUser differs from "user" as used in
            // AddOrganisationUnitUser.
            var request = new
            {
                organisationUnitUser
            };

            return Post(request, "UpdateOrganisationUnitUser");
        }

        /// <summary>
        /// Löscht den übergebenen Benutzer.
        /// </summary>
        /// <param name="organisationUnitUser">Der PsrUSer.</param>
        internal Task DeleteOrganisationUnitUser(PsrOrganisationUnitUser organisationUnitUser)
        {
            // The whole user object is serialized for the delete.
            var request = new
            {
                organisationUnitUser
            };

            return Post(request, "DeleteOrganisationUnitUser");
        }


        internal Task<PsrPolicy> GetPolicy(Guid policyId)
        {
            // Only the policy id is sent.
            var request = new { policyId };
            return PostAndReturn<PsrPolicy>(request, "GetPolicy");
        }

        internal Task<IList<PsrPolicy>> GetPolicies()
        {
            // The request always carries take = 0, and the method accepts no limit. Whatever the
            // server does with a take of zero applies to every call.
            var request = new { take = 0 };
            return PostAndReturn<IList<PsrPolicy>>(request, "GetPolicies");
        }

        internal Task<PsrPolicy> GetCategoryPolicy(PsrPolicyCategory category)
        {
            var request = new { category };
            // The policy is selected by category.
            return PostAndReturn<PsrPolicy>(request, "GetCategoryPolicy");
        }


        internal Task<PsrDataRight> GetLegitimateDataRight(Guid dataId, Guid legitimateId, PsrRights rights)
        {
            // The rights value is sent with the pair of ids to select the right.
            var request = new { dataId, legitimateId, rights };
            return PostAndReturn<PsrDataRight>(request, "GetLegitimateDataRight");
        }

        internal Task<IEnumerable<PsrDataRight>> GetLegitimateDataRights(Guid dataId, bool checkRights = false, bool showDeletedNames = false)
        {
            // Both flags default to false and are always sent.
            var request = new { dataId, checkRights, showDeletedNames };
            return PostAndReturn<IEnumerable<PsrDataRight>>(request, "GetLegitimateDataRights");
        }

        internal Task<IEnumerable<PsrDataRight>> GetMultiLegitimateDataRights(List<Guid> dataIds, bool checkRights = false, bool showDeletedNames = false)
        {
            // This is the multi-id form of GetLegitimateDataRights, with the same flags and
            // defaults.
            var request = new { dataIds, checkRights, showDeletedNames };
            return PostAndReturn<IEnumerable<PsrDataRight>>(request, "GetMultiLegitimateDataRights");
        }

        internal Task UpdateLegitimateDataRightKey(Guid dataId, Guid legitimateId, byte[] rightKey)
        {
            // The right key is sent as raw bytes for the pair of data id and legitimate id.
            var request = new { dataId, legitimateId, rightKey };
            return Post(request, "UpdateLegitimateDataRightKey");
        }

        internal Task RemoveCurrentOrganisationUnitFromRights(Guid dataId)
        {
            var request = new { dataId };
            // Only the data id is sent; the organisation unit comes from the current session.
            return Post(request, "RemoveCurrentOrganisationUnitFromRights");
        }


        internal Task AddLegitimateDataRight(Guid dataId, Guid legitimateId, PsrRights rights)
        {
            var request = new { dataId, legitimateId, rights };
            // A right is addressed by data id plus legitimate id.
            return Post(request, "AddLegitimateDataRight");
        }

        internal Task UpdateLegitimateDataRight(Guid dataId, Guid legitimateId, PsrRights rights)
        {
            var request = new { dataId, legitimateId, rights };
            // The rights value replaces the right for the same pair of ids.
            return Post(request, "UpdateLegitimateDataRight");
        }

        internal Task<Guid?> RemoveAllLegitimateDataRights(Guid dataId, bool allRights)
        {
            var request = new { dataId, allRights };
            // allRights is sent unchanged. The response is a nullable Guid, so a null result is
            // possible.
            return PostAndReturn<Guid?>(request, "RemoveAllLegitimateDataRights");
        }

        internal Task UpdateLegitimateDataRightOwnerRight(Guid dataId, Guid legitimateId, bool ownerRight)
        {
            var request = new { dataId, legitimateId, ownerRight };
            // Only the owner flag changes for the pair of ids.
            return Post(request, "UpdateLegitimateDataRightOwnerRight");
        }

        internal Task UpdateLegitimateDataRightSecuredData(Guid dataId, Guid legitimateId, bool secured)
        {
            var request = new { dataId, legitimateId, secured };
            // Only the secured flag changes for the pair of ids.
            return Post(request, "UpdateLegitimateDataRightSecuredData");
        }

        internal Task RemoveLegitimateDataRight(Guid dataId, Guid legitimateId, PsrRights rights)
        {
            var request = new { dataId, legitimateId, rights };
            // The rights to remove are given explicitly.
            return Post(request, "RemoveLegitimateDataRight");
        }

        internal Task UpdateLegitimateDataRightValidDate(Guid dataId, Guid legitimateId, DateTime? validFrom, DateTime? validTo)
        {
            var request = new { dataId, legitimateId, validFrom, validTo };
            // Either bound may be null and is sent as such.
            return Post(request, "UpdateLegitimateDataRightValidDate");
        }

        internal Task UpdateLegitimateSealId(Guid dataId, Guid legitimateId, Guid? sealId)
        {
            var request = new { dataId, legitimateId, sealId };
            // sealId may be null.
            return Post(request, "UpdateLegitimateSealId");
        }

        internal Task BatchUpdateRights(List<PsrBatchRightItem> items)
        {
            var request = new { items };
            // All items are sent in a single request.
            return Post(request, "BatchUpdateRights");
        }


        internal Task<PsrRights?> GetCurrentConnectionDataRights(Guid dataId)
        {
            var request = new { dataId };
            // The result is nullable, so callers must handle null.
            return PostAndReturn<PsrRights?>(request, "GetCurrentConnectionDataRights");
        }

        internal Task<List<PsrRights?>> GetCurrentConnectionDataRightList(List<Guid> dataIds)
        {
            var request = new { dataIds };
            // The result list holds nullable entries; an entry can be null.
            return PostAndReturn<List<PsrRights?>>(request, "GetCurrentConnectionDataRightList");
        }

        internal Task<IEnumerable<PsrDataRight>> GetLegitimateDataRightsWithTemporalRights(Guid dataId, DateTime validFrom, DateTime validTo)
        {
            var request = new { dataId, validFrom, validTo };
            // Both bounds are required, non-nullable DateTime values.
            return PostAndReturn<IEnumerable<PsrDataRight>>(request, "GetLegitimateDataRightsWithTemporalRights");
        }

        internal Task<IEnumerable<PsrDataRight>> GetLegitimateDataRightsWithoutDeleted(Guid dataId)
        {
            var request = new { dataId };
            // Only the data id is sent.
            return PostAndReturn<IEnumerable<PsrDataRight>>(request, "GetLegitimateDataRightsWithoutDeleted");
        }

        internal Task<PsrDataRight> GetLegitimateDataRightCheckRoles(Guid dataId, Guid legitimateId, PsrRights rights)
        {
            var request = new { dataId, legitimateId, rights };
            // This takes the same fields as GetLegitimateDataRight but calls a separate endpoint.
            return PostAndReturn<PsrDataRight>(request, "GetLegitimateDataRightCheckRoles");
        }

        internal Task RequestDataRight(Guid dataId, PsrEntityObjectType type)
        {
            // Both the id and the entity type are sent.
            var request = new {dataId, type};
            return Post(request, "RequestDataRight");
        }

        internal Task<IEnumerable<PsrRole>> GetRoleList(PsrListFilter filter)
        {
            var request = new { filter };
            // The roles list is filtered through PsrListFilter.
            return PostAndReturn<IEnumerable<PsrRole>>(request, "GetRoleList");
        }

        /// <summary>
        /// Gibt den PsrListFilter der PsrRole zurück.
        /// </summary>
        /// <param name="defaultFilter">true, wenn der Standardfilter zurückgegeben werden soll, false für den aktuell gefilterten.</param>
        /// <returns>PsrListFilter für Roles.</returns>
        internal Task<PsrListFilter> GetRoleListFilter(bool defaultFilter)
        {
            var request = new { defaultFilter };
            return PostAndReturn<PsrListFilter>(request, "GetRoleListFilter");
        }

        internal Task<IList<PsrOrganisationUnitUser>> GetUsersInRole(Guid roleId)
        {
            var request = new { roleId };
            // The users are returned for one role id.
            return PostAndReturn<IList<PsrOrganisationUnitUser>>(request, "GetUsersInRole");
        }

        internal Task<PsrRole> GetRole(Guid roleId)
        {
            var request = new { roleId };
            return PostAndReturn<PsrRole>(request, "GetRole");
        }

        internal Task<IList<PsrRole>> GetUserRoles(Guid userId)
        {
            var request = new { userId };
            return PostAndReturn<IList<PsrRole>>(request, "GetUserRoles");
        }

        internal Task DeleteRole(PsrRole role)
        {
            var request = new { role };
            // The whole role object is serialized.
            return Post(request, "DeleteRole");
        }

        internal Task<PsrRole> AddRole(PsrRole role, byte[] publicKey, byte[] encryptedRolePrivateKey)
        {
            // The keys travel with the role in the same request, as with groups.
            var request = new { role, publicKey, encryptedRolePrivateKey };
            return PostAndReturn<PsrRole>(request, "AddRole");
        }

        internal Task UpdateRole(PsrRole role)
        {
            var request = new { role };
            // The whole role object is serialized.
            return Post(request, "UpdateRole");
        }
        internal Task<bool> HasRoleMasterKeyMode(Guid id)
        {
            var request = new { id };
            // The result is a plain bool for the role id.
            return PostAndReturn<bool>(request, "HasRoleMasterKeyMode");
        }
        internal Task<IList<Guid>> GetRoleInvolvedOrganisationUnit(Guid dataId)
        {
            var request = new { dataId };
            // The result is a list of unit ids.
            return PostAndReturn<IList<Guid>>(request, "GetRoleInvolvedOrganisationUnit");
        }

        internal Task<PsrSeal> GetSeal(Guid sealId)
        {
            var request = new { sealId };
            return PostAndReturn<PsrSeal>(request, "GetSeal");
        }
        internal Task<PsrSeal> BreakSeal(Guid sealId)
        {
            var request = new { sealId };
            // The seal is addressed by id only, and the server's seal object is returned.
            return PostAndReturn<PsrSeal>(request, "BreakSeal");
        }

        internal Task<PsrSeal> AddSeal(PsrSeal seal, Guid dataId, PsrEntityObjectType dataType)
        {
            var request = new { seal, dataId, dataType };
            // The seal is sent together with the data it is attached to.
            return PostAndReturn<PsrSeal>(request, "AddSeal");
        }

        internal Task<PsrSeal> UpdateSeal(PsrSeal seal, Guid dataId, PsrEntityObjectType dataType)
        {
            var request = new { seal, dataId, dataType };
            // This takes the same fields as AddSeal.
            return PostAndReturn<PsrSeal>(request, "UpdateSeal");
        }

        internal Task DeleteKeyReleasesForUser(PsrSeal seal, Guid legitimateId)
        {
            var request = new { seal, legitimateId };
            // The whole seal is sent, together with the legitimate id.
            return Post(request, "DeleteKeyReleasesForUser");
        }

        internal Task UpdateSealKeyRelease(PsrSealKeyRelease release, Guid dataId, PsrEntityObjectType dataType)
        {
            var request = new { release, dataId, dataType };
            // The release is sent together with the data id and type.
            return Post(request, "UpdateSealKeyRelease");
        }

        internal Task<PsrSealKey> GetSealKey(Guid sealKeyId, Guid legitimateId)
        {
            var request = new { sealKeyId, legitimateId };
            // Both ids are required.
            return PostAndReturn<PsrSealKey>(request, "GetSealKey");
        }

        internal Task DeleteSeal(Guid sealId)
        {
            var request = new { sealId };
            // The seal is addressed by id only.
            return Post(request, "DeleteSeal");
        }

        internal Task<IEnumerable<PsrSealTemplate>> GetSealTemplateList(PsrListFilter filter)
        {
            var request = new { filter };
            // The seal templates list is filtered through PsrListFilter.
            return PostAndReturn<IEnumerable<PsrSealTemplate>>(request, "GetSealTemplateList");
        }

        internal Task<IList<Guid>> GetSealTemplateInvolvedOrganisationUnit(Guid dataId)
        {
            var request = new { dataId };
            // The result is a list of unit ids.
            return PostAndReturn<IList<Guid>>(request, "GetSealTemplateInvolvedOrganisationUnit");
        }

        internal Task<PsrSealOpenType> GetSealOpenType(PsrSeal seal, Guid dataId, Guid userId, bool ignoreSealKey = false)
        {
            var request = new { seal, dataId, userId, ignoreSealKey };
            // ignoreSealKey defaults to false and is always sent.
            return PostAndReturn<PsrSealOpenType>(request, "GetSealOpenType");
        }

        internal Task<bool> HasRelease(PsrSeal seal, Guid legitimateId)
        {
            var request = new { seal, legitimateId };
            // The result is a plain bool.
            return PostAndReturn<bool>(request, "HasRelease");
        }
        #endregion OrganisationUnit

        public PsrWebServiceClient(string baseUrl) : base(baseUrl + "/WebService/")
        {
        }

        #region ServerInformation
        /// <summary>
        /// Meldet sich am Server an, bzw. gibt eine noch existierende Session zurück.
        /// </summary>
        /// <returns>Sessionkey.</returns>
        public Task<string> OpenSession()
        {
            // OpenSession uses a GET with no request body. The returned string is the session key,
            // which may be an existing session according to the method summary.
            return Get<string>("OpenSession");
        }

        /// <summary>
        /// Schließt eine offene Session.
        /// </summary>
        public Task CloseSession()
        {
            // This is also a GET with no body. It returns a non-generic Task, so no result is read
            // back.
            return Get("CloseSession");
        }

        /// <summary>
        /// Gibt die verfügbaren LicenseModules zurück.
        /// </summary>
        /// <returns>Liste die aktuell verfügbaren Lizenz Module</returns>
        public Task<List<PsrLicenseModule>> GetServerLicenseModuleList()
        {
            // This is a GET with no parameters, unlike the POST-based calls in the rest of the
            // class.
            return Get<List<PsrLicenseModule>>("GetServerLicenseModuleList");
        }

        #endregion ServerInformation

        #region Synchronization
        /// <summary>
        /// Versendet eine Liste mit Transaktionen und erhält eine Liste mit IDs erfolgreicher Transaktionen.
        /// </summary>
        /// <param name="transactions">Die PsrTransactionLists.</param>
        /// <returns>Eine Liste mit den neuen Objekten.</returns>
        internal Task<PsrTransactionLists> HandleTransactions(PsrTransactionLists transactions)
        {
            var request = new { transactions };
            // The whole transaction lists object is sent, and the same type comes back.
            return PostAndReturn<PsrTransactionLists>(request, "HandleTransactions");
        }

        /// <summary>
        /// Verschickt alle Transaktionen der PsrTransactionLists.
        /// </summary>
        /// <param name="transactions">Die PsrTransactionLists.</param>
        /// <returns>Ergebnisobjekte der PsrTransaktionen.</returns>
        internal Task<List<PsrTransactionReport>> SendTransactions(PsrTransactionLists transactions)
        {
            var request = new { transactions };
            // This takes the same request as HandleTransactions but yields per-transaction
            // reports.
            return PostAndReturn<List<PsrTransactionReport>>(request, "SendTransactions");
        }
        #endregion Synchronization

        #region Tags

        /// <summary>
        /// Returns a list of tags.
        /// </summary>
        /// <param name="filter">The Filter.</param>
        /// <returns>List of tags.</returns>
        internal Task<IEnumerable<PsrTag>> GetTags(PsrListFilter filter)
        {
            var request = new { filter };
            // Tags are filtered through PsrListFilter.
            return PostAndReturn<IEnumerable<PsrTag>>(request, "GetTags");
        }

        /// <summary>
        /// Adds a dataobject to the favorites of the current user.
        /// </summary>
        /// <param name="dataId">The ID of the dataobject.</param>
        internal Task AddDataFavorite(Guid dataId)
        {
            var request = new { dataId };
            // The data object is addressed by id only; the user comes from the session.
            return Post(request, "AddDataFavorite");
        }

        /// <summary>
        /// Removes a dataobject from the favorites of the current user.
        /// </summary>
        /// <param name="dataId">The ID of the dataobject.</param>
        internal Task RemoveDataFavorite(Guid dataId)
        {
            var request = new { dataId };
            // The data object is addressed by id only; the user comes from the session.
            return Post(request, "RemoveDataFavorite");
        }


        /// <summary>
        /// Returns the listfilter for tags.
        /// </summary>
        /// <param name="defaultFilter">If true a default configuration of the Sort ist returned.</param>
        /// <returns>Returns the listfilter for tags.</returns>
        internal Task<PsrListFilter> GetTagListFilter(bool defaultFilter)
        {
            var request = new { defaultFilter };
            // defaultFilter selects the default filter.
            return PostAndReturn<PsrListFilter>(request, "GetTagListFilter");
        }

        /// <summary>
        /// Adds a new tag.
        /// </summary>
        /// <param name="tag">Tag to add.</param>
        /// <param name="hexColor">The HexColor.</param>
        /// <returns>Returns the PsrTag.</returns>
        internal Task<PsrTag> AddTag(PsrTag tag, string hexColor)
        {
            var request = new { tag, hexColor };
            // The colour is sent as a separate string beside the tag.
            return PostAndReturn<PsrTag>(request, "AddTag");
        }

        /// <summary>
        /// Updates the given tag.
        /// </summary>
        /// <param name="tag">Tag to update.</param>
        /// <param name="hexColor">The HexColor.</param>
        /// <returns>Returns the updated psrtag.</returns>
        internal Task<PsrTag> UpdateTag(PsrTag tag, string hexColor)
        {
            var request = new { tag, hexColor };
            // This takes the same fields as AddTag.
            return PostAndReturn<PsrTag>(request, "UpdateTag");
        }

        /// <summary>
        /// Deletes the given tag.
        /// </summary>
        /// <param name="tag">Tag to delete.</param>
        internal Task DeleteTag(PsrTag tag)
        {
            var request = new { tag };
            // The whole tag object is serialized.
            return Post(request, "DeleteTag");
        }

        /// <summary>
        /// take defaults to 0 and is sent as given. A caller that omits it gets the same request as
        /// one that passes zero explicitly.
        /// </summary>
        internal Task<IList<PsrTagGlobalUsageInfo>> GetTagGlobalUsageInfos(int take = 0)
        {
            var request = new { take };
            return PostAndReturn<IList<PsrTagGlobalUsageInfo>>(request, "GetTagGlobalUsageInfos");
        }

        /// <summary>
        /// Sets the tags of a data object.
        /// </summary>
        /// <param name="dataTags">Tags to set.</param>
        /// <param name="dataId">The ID of the dataobject.</param>
        internal Task SetDataTags(List<PsrDataTag> dataTags, Guid dataId)
        {
            var request = new { dataTags, dataId };
            // The tag list and the data id are sent together.
            return Post(request, "SetDataTags");
        }

        /// <summary>
        /// Gets the datarighttemplates by Id and template group id.
        /// </summary>
        /// <param name="dataId">The id of the data object.</param>
        /// <param name="dataType">The datatype.</param>
        /// <param name="targetId">The id of the organisationunit.</param>
        /// <param name="templateGroupId">templategroup id.</param>
        /// <returns>A list of psrdatarighttemplates.</returns>
        internal Task<IEnumerable<PsrDataRightTemplate>> GetDataRightTemplates(Guid dataId, PsrEntityObjectType? dataType, Guid? targetId, Guid templateGroupId)
        {
            var request = new { dataId, dataType, targetId, templateGroupId };
            // targetId is nullable here, unlike in GetHierarchyDataRightTemplate.
            return PostAndReturn<IEnumerable<PsrDataRightTemplate>>(request, "GetDataRightTemplates");
        }

        /// <summary>
        /// Gets the datarighttemplates by Id, parentId and template group id.
        /// </summary>
        /// <param name="dataId">The id of the data object.</param>
        /// <param name="dataType">The datatype.</param>
        /// <param name="targetId">The id of the organisationunit.</param>
        /// <param name="templateGroupId">templategroup id.</param>
        /// <returns>A list of psrdatarighttemplates.</returns>
        internal Task<IEnumerable<PsrDataRightTemplate>> GetHierarchyDataRightTemplate(Guid dataId, PsrEntityObjectType? dataType, Guid targetId, Guid templateGroupId)
        {
            var request = new { dataId, dataType, targetId, templateGroupId };
            // targetId is required here.
            return PostAndReturn<IEnumerable<PsrDataRightTemplate>>(request, "GetHierarchyDataRightTemplate");
        }

        /// <summary>
        /// Gets all psrtemplategroups.
        /// </summary>
        /// <param name="organisationUnitId">The id of the organisationunit.</param>
        /// <param name="ignoreOrganisationUnitPath">Should the Organisationunitpath be ignored.</param>
        /// <returns>A list of psrtemplategroups.</returns>
        internal Task<IEnumerable<PsrTemplateGroup>> GetTemplateGroupList(Guid? organisationUnitId,bool ignoreOrganisationUnitPath = false)
        {
            // ignoreOrganisationUnitPath defaults to false.
            var request = new { organisationUnitId, ignoreOrganisationUnitPath };

            return PostAndReturn<IEnumerable<PsrTemplateGroup>>(request, "GetTemplateGroupList");
        }

        internal Task<Guid> GetDefaultOrganisationUnitTemplateGroupId(Guid organisationUnitId, bool ignoreParents)
        {
            var request = new { organisationUnitId, ignoreParents };
            // The result is a non-nullable Guid.
            return PostAndReturn<Guid>(request, "GetDefaultOrganisationUnitTemplateGroupId");
        }

        /// <summary>
        /// Gets the datatagtemplate by Id and templategroup id.
        /// </summary>
        /// <param name="dataId">The id of the data object.</param>
        /// <param name="dataType">The datatype.</param>
        /// <param name="targetId">The id of the organisationunit.</param>
        /// <param name="templateGroupId">templategroup id.</param>
        /// <returns>A list of psrdatatagtemplates.</returns>
        internal Task<IEnumerable<PsrDataTagTemplate>> GetDataTagTemplates(Guid dataId, PsrEntityObjectType? dataType, Guid? targetId, Guid templateGroupId)
        {
            var request = new { dataId, dataType, targetId, templateGroupId };
            // targetId is nullable.
            return PostAndReturn<IEnumerable<PsrDataTagTemplate>>(request, "GetDataTagTemplates");
        }

        internal Task<int> GetTemplateGroupCount(Guid organisationUnitId)
        {
            var request = new { organisationUnitId };
            // A count is returned for the unit.
            return PostAndReturn<int>(request, "GetTemplateGroupCount");
        }

        internal Task<PsrTemplateGroup> GetTemplateGroupById(Guid templateGroupId)
        {
            var request = new { templateGroupId };
            // The template group is looked up by id.
            return PostAndReturn<PsrTemplateGroup>(request, "GetTemplateGroupById");
        }

        /// <summary>
        /// Gets the datatagtemplate by Id, parentId and templategroup id.
        /// </summary>
        /// <param name="dataId">The id of the data object.</param>
        /// <param name="dataType">The datatype.</param>
        /// <param name="targetId">The id of the organisationunit.</param>
        /// <param name="templateGroupId">templategroup id.</param>
        /// <returns>A list of psrdatatagtemplates.</returns>
        internal Task<IEnumerable<PsrDataTagTemplate>> GetHierarchyDataTagTemplate(Guid dataId, PsrEntityObjectType? dataType, Guid? targetId, Guid templateGroupId)
        {
            var request = new { dataId, dataType, targetId, templateGroupId };
            // targetId is nullable.
            return PostAndReturn<IEnumerable<PsrDataTagTemplate>>(request, "GetHierarchyDataTagTemplate");
        }

        /// <summary>
        /// Gets a list of organisationunit ids in which rights are assigned to templates.
        /// </summary>
        /// <param name="dataId">The id of the data object.</param>
        /// <returns>A list containing uuid</returns>
        internal Task<IEnumerable<PsrDataRightTemplateTarget>> GetDataRightTemplateTargets(Guid? dataId)
        {
            var request = new { dataId };
            // dataId may be null.
            return PostAndReturn<IEnumerable<PsrDataRightTemplateTarget>>(request, "GetDataRightTemplateTargets");
        }

        internal Task<PsrTemplateGroup> AddTemplateGroup(PsrTemplateGroup group)
        {
            var request = new { group };
            // The server's copy of the group is returned.
            return PostAndReturn<PsrTemplateGroup>(request, "AddTemplateGroup");
        }

        internal Task<PsrTemplateGroup> UpdateTemplateGroup(PsrTemplateGroup group)
        {
            var request = new { group };
            // The server's copy of the group is returned.
            return PostAndReturn<PsrTemplateGroup>(request, "UpdateTemplateGroup");
        }


        internal Task DeleteTemplateGroup(Guid id)
        {
            var request = new { id };
            // The group is deleted by id only.
            return Post(request, "DeleteTemplateGroup");
        }

        internal Task<IEnumerable<PsrTemplateGroup>> GetRootTemplateGroupList(Guid? organisationUnitId)
        {
            // The organisation unit id may be null.
            var request = new { organisationUnitId };

            return PostAndReturn<IEnumerable<PsrTemplateGroup>>(request, "GetRootTemplateGroupList");
        }

        internal Task AddLegitimateDataRightTemplate(Guid dataId, Guid legitimateId, PsrRights rights, PsrEntityObjectType? dataType, Guid targetId, Guid templateGroupId)
        {
            var request = new { dataId, legitimateId, rights, dataType, targetId, templateGroupId };
            // targetId and templateGroupId are required.
            return Post(request, "AddLegitimateDataRightTemplate");
        }

        internal Task UpdateLegitimateDataRightTemplate(Guid dataId, Guid legitimateId, PsrRights rights, PsrEntityObjectType? dataType, Guid targetId, Guid templateGroupId)
        {
            var request = new { dataId, legitimateId, rights, dataType, targetId, templateGroupId };
            // This sends the same fields as the add call.
            return Post(request, "UpdateLegitimateDataRightTemplate");
        }

        internal Task UpdateLegitimateDataRightTemplateOwnerRight(Guid dataId, Guid legitimateId, PsrEntityObjectType? dataType, Guid targetId, Guid templateGroupId, bool ownerRight)
        {
            var request = new { dataId, legitimateId, dataType, targetId, templateGroupId, ownerRight };
            // Only the owner flag differs from the other template calls.
            return Post(request, "UpdateLegitimateDataRightTemplateOwnerRight");
        }

        internal Task RemoveLegitimateDataRightTemplate(Guid dataId, Guid legitimateId, PsrRights rights, PsrEntityObjectType? dataType, Guid targetId, Guid templateGroupId)
        {
            var request = new { dataId, legitimateId, rights, dataType, targetId, templateGroupId };
            // The rights to remove are given explicitly.
            return Post(request, "RemoveLegitimateDataRightTemplate");
        }

        internal Task RemoveAllLegitimateDataRightTemplate(Guid dataId)
        {
            var request = new { dataId };
            // The templates are addressed by data id only.
            return Post(request, "RemoveAllLegitimateDataRightTemplate");
        }

        internal Task AddDataTagTemplate(Guid dataId, List<Guid> tagIds, PsrEntityObjectType? dataType, Guid targetId, Guid templateGroupId)
        {
            var request = new { dataId, tagIds, dataType, targetId, templateGroupId };
            // Several tag ids can be sent at once.
            return Post(request, "AddDataTagTemplate");
        }

        internal Task UpdateDataTagTemplate(Guid dataId, Guid tagId, PsrEntityObjectType? dataType, Guid targetId, Guid templateGroupId)
        {
            var request = new { dataId, tagId, dataType, targetId, templateGroupId };
            // A single tag id is sent, unlike in AddDataTagTemplate.
            return Post(request, "UpdateDataTagTemplate");
        }

        internal Task RemoveDataTagTemplate(Guid dataId, Guid tagId, PsrEntityObjectType? dataType, Guid? targetId, Guid templateGroupId)
        {
            var request = new { dataId, tagId, dataType, targetId, templateGroupId };
            // targetId is nullable here, unlike in UpdateDataTagTemplate.
            return Post(request, "RemoveDataTagTemplate");
        }

        internal Task RemoveAllDataTagTemplate(Guid dataId)
        {
            var request = new { dataId };
            // The templates are addressed by data id only.
            return Post(request, "RemoveAllDataTagTemplate");
        }

        /// <summary>
        /// Gets the singe given datarighttemplates by Id and target id and template group id.
        /// </summary>
        /// <param name="dataId">The id of the data object.</param>
        /// <param name="legitimateId">The id of the legitimate object.</param>
        /// <param name="dataType">The datatype.</param>
        /// <param name="targetId">templates target id.</param>
        /// <param name="templateGroupId">templategroup id.</param>
        /// <returns>The psrdatarighttemplate.</returns>
        internal Task<PsrDataRightTemplate> GetDataRightTemplate(Guid dataId, Guid legitimateId, PsrEntityObjectType? dataType, Guid targetId, Guid templateGroupId)
        {
            var request = new { dataId, legitimateId, dataType, targetId, templateGroupId };
            // A single template is selected by five fields.
            return PostAndReturn<PsrDataRightTemplate>(request, "GetDataRightTemplate");
        }

        /// <summary>
        /// Gets the singe given datatagtemplates by Id and target id and template group id.
        /// </summary>
        /// <param name="dataId">The id of the data object.</param>
        /// <param name="dataType">The datatype.</param>
        /// <param name="targetId">templates target id.</param>
        /// <param name="templateGroupId">templategroup id.</param>
        /// <returns>The psrdatatagtemplate.</returns>
        internal Task<PsrDataTagTemplate> GetDataTagTemplate(Guid dataId, PsrEntityObjectType? dataType, Guid? targetId, Guid templateGroupId)
        {
            var request = new { dataId, dataType, targetId, templateGroupId };
            // targetId is nullable.
            return PostAndReturn<PsrDataTagTemplate>(request, "GetDataTagTemplate");
        }
        #endregion Tags

        #region Trigger
        internal Task<int> GetTriggerCount(PsrListFilter filter)
        {
            var request = new { filter };
            // A count is returned.
            return PostAndReturn<int>(request, "GetTriggerCount");
        }
        internal Task<PsrListFilter> GetTriggerListFilter(bool defaultFilter)
        {
            // defaultFilter selects the default filter.
            var request = new { defaultFilter };

            return PostAndReturn<PsrListFilter>(request, "GetTriggerListFilter");
        }
        internal Task<IEnumerable<PsrNotifyTriggerAlert>> GetTriggerAlerts(PsrListFilter listFilter)
        {
            var request = new { listFilter };
            // The field name is listFilter.
            return PostAndReturn<IEnumerable<PsrNotifyTriggerAlert>>(request, "GetTriggerAlerts");
        }

        internal Task<IEnumerable<PsrNotifyTriggerAlertAdditionalData>> GetTriggerAlertAdditionalDatas(Guid alertId)
        {
            var request = new { alertId };
            // The data is returned for one alert.
            return PostAndReturn<IEnumerable<PsrNotifyTriggerAlertAdditionalData>>(request, "GetTriggerAlertAdditionalDatas");
        }

        internal Task SetNotifyTriggerAlertsRead(List<Guid> alertIds, bool read)
        {
            // The same read flag applies to all listed alerts.
            var request = new { alertIds, read };
            return Post(request, "SetNotifyTriggerAlertsRead");
        }
        internal  Task<PsrTriggerConfigResult> DataHasTriggerConfig(Guid dataId, PsrEntityObjectType dataType)
        {
            var request = new { dataId, dataType };
            // The result is a PsrTriggerConfigResult.
            return PostAndReturn<PsrTriggerConfigResult>(request, "DataHasTriggerConfig");
        }

        internal Task<IEnumerable<PsrNotifyTriggerConfig>> GetTriggerConfigList(Guid dataId)
        {
            var request = new { dataId };
            // The configurations are returned for one data id.
            return PostAndReturn<IEnumerable<PsrNotifyTriggerConfig>>(request, "GetTriggerConfigList");
        }

        internal Task<IEnumerable<PsrNotifyTriggerConfig>> GetTriggerObjektConfigList(Guid triggerOrganisationUnitId, PsrEntityObjectType triggerObjectType)
        {
            var request = new { triggerOrganisationUnitId, triggerObjectType };
            // The endpoint spelling "Objekt" must be kept as it is.
            return PostAndReturn<IEnumerable<PsrNotifyTriggerConfig>>(request, "GetTriggerObjektConfigList");
        }

        internal Task SetNotifyDataTriggerConfig(PsrNotifyTriggerReasons reason, Guid dataId, PsrNotifyTriggerType? overrideType, bool checkRights, List<PsrNotifyTriggerConfigFilterObject> filterObjects = null)
        {
            // filterObjects defaults to null; overrideType is nullable.
            var request = new { reason, dataId, overrideType, checkRights, filterObjects };
            return Post(request, "SetNotifyDataTriggerConfig");
        }

        internal Task SetNotifyOuTriggerConfig(PsrNotifyTriggerReasons reason, Guid organisationUnitId, PsrEntityObjectType objectType, PsrNotifyTriggerType? overrideType, bool checkRights, List<PsrNotifyTriggerConfigFilterObject> filterObjects = null)
        {
            // This is the organisation unit form of SetNotifyDataTriggerConfig.
            var request = new { reason, organisationUnitId, objectType, overrideType, checkRights, filterObjects };
            return Post(request, "SetNotifyOuTriggerConfig");
        }

        internal Task RemoveNotifyDataTriggerConfig(PsrNotifyTriggerReasons reason, Guid dataId)
        {
            var request = new { reason, dataId };
            // The configuration is removed by reason and data id.
            return Post(request, "RemoveNotifyDataTriggerConfig");
        }

        internal Task RemoveNotifyOuTriggerConfig(PsrNotifyTriggerReasons reason, Guid organisationUnitId, PsrEntityObjectType objectType)
        {
            var request = new { reason, organisationUnitId, objectType };
            // The configuration is removed by reason, unit and object type.
            return Post(request, "RemoveNotifyOuTriggerConfig");
        }
        #endregion Trigger
    }
}

/*
 * Declares the template service. It keeps local and shared template lists beside a Templates list,
 * and it creates entries from a template or from each type's default template. It also lets the
 * user pick a template, copies chosen setting groups between entries, and resolves the personal
 * and privileged credential entries. IsLocalTemplateSupported tells whether local templates apply.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using System;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered TemplateService.
    /// </summary>
    public interface ITemplateService : IService
    {
        bool IsLocalTemplateSupported { get; }
        SortableBindingList<Connection> LocalTemplates { get; }
        SortableBindingList<Connection> SharedTemplates { get; }
        SortableBindingList<Connection> Templates { get; }
        void AddTemplate(Connection connection, bool addConnection = true);
        /// <summary>
        /// Every flag defaults to true except applyVPN and applyCustomImage. A call that names no
        /// flag therefore leaves those two false.
        /// </summary>
        void ApplySpecificSettingsToTemplate(Connection destination, Connection source, bool applyHost = true, bool applyUsername = true, bool applyDomain = true, bool applyPassword = true, bool applyDescription = true, bool applyGroup = true, bool applyVPN = false, bool applyInformation = true, bool applyCustomImage = false);
        /// <summary>
        /// Only this overload identifies the type by string ID and sub-ID, and only it has reset,
        /// which is false by default. The five overloads below take the type as one of the typed
        /// enums instead.
        /// </summary>
        Connection CreateDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId, bool allowNull, string currentGroup, bool reset = false);
        Connection CreateDefaultTypeTemplate(ConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup);
        Connection CreateDefaultTypeTemplate(GroupConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup);
        Connection CreateDefaultTypeTemplate(DataEntryConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup);
        Connection CreateDefaultTypeTemplate(CredentialResolverConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup);
        Connection CreateDefaultTypeTemplate(DocumentConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup);
        /// <summary>
        /// allowEmpty defaults to true; allowNull below defaults to false on the three personal and
        /// privileged creators.
        /// </summary>
        Connection CreateFromTemplate(string id, bool allowEmpty = true);
        Connection CreateMyPersonalCredentials(bool allowNull = false);
        Connection CreateMyPersonalPrivateKey(bool allowNull = false);
        Connection CreateMyPrivilegedAccount(bool allowNull = false);
        bool EditDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId = null);
        Connection FindTemplate(string id);
        Connection FindTemplateByName(string name);
        string GetTemplateName(Connection connection);
        bool HasDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId = null);
        void RemoveLocalTemplate(Connection connection);
        void RemoveSharedTemplate(Connection connection);
        void ResetDefaultTypeTemplate(string defaultTemplateTypeId);
        CredentialMyPersonalCredentialResolver ResolveMyDefaultCredentials();
        CredentialMyPrivilegedAccountResolver ResolveMyPrivilegedAccount();
        Connection SelectHostConnectorTemplate(Guid[] templatesID, bool allowLocalTemplates);
        Connection SelectTemplate(bool keepId = false, Connection[] templates = null, bool isOpenWithParameters = false);
        /// <summary>
        /// Shares its first two and last parameters with the overload above. A call with three
        /// positional arguments binds to that overload, because it needs no default, so its third
        /// bool is isOpenWithParameters. Name allowLocalTemplates to reach this one.
        /// </summary>
        Connection SelectTemplate(bool keepId = false, Connection[] templates = null, bool allowLocalTemplates = false, bool isOpenWithParameters = false);
        void SetTemplateSourceID(Connection connection, bool resetID);
    }
}


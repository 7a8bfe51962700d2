/*
 * Gives access to connection templates by forwarding to the static TemplateManager: local, shared
 * and combined lists, creation of default-type and personal templates, lookup, selection, removal
 * and resolution of personal credentials. Most members are direct pass-throughs, and
 * ResolveMyPrivilegedAccount chains several steps itself. This class holds no template state, so
 * any instance behaves the same. Several wrappers fix arguments that the manager takes, so callers
 * cannot change those values through this service.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using System;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class TemplateService : ITemplateService
    {
        public bool IsLocalTemplateSupported { get; }

        /// <summary>
        /// LocalTemplates, SharedTemplates and Templates each return whatever list the manager
        /// supplies, read anew on every access.
        /// </summary>
        public SortableBindingList<Connection> LocalTemplates => TemplateManager.LocalTemplates;

        public string ServiceName => nameof(TemplateService);

        public SortableBindingList<Connection> SharedTemplates => TemplateManager.SharedTemplates;

        public SortableBindingList<Connection> Templates => TemplateManager.Templates;

        /// <summary>
        /// addConnection defaults to true and is forwarded unchanged with the connection.
        /// </summary>
        public void AddTemplate(Connection connection, bool addConnection = true)
        {
            TemplateManager.AddTemplate(connection, addConnection);
        }

        /// <summary>
        /// Every apply flag defaults to true except applyVPN and applyCustomImage. A call with only
        /// destination and source therefore requests host, user name, domain, password,
        /// description, group and information settings, but not VPN or custom image settings.
        /// </summary>
        public void ApplySpecificSettingsToTemplate(Connection destination, Connection source, bool applyHost = true, bool applyUsername = true, bool applyDomain = true, bool applyPassword = true, bool applyDescription = true, bool applyGroup = true, bool applyVPN = false, bool applyInformation = true, bool applyCustomImage = false)
        {
            // The two trailing true arguments are fixed here, so callers of this service cannot
            // set them.
            TemplateManager.ApplySpecificSettingsToTemplate(destination, source, applyHost, applyUsername, applyDomain, applyPassword, applyDescription, applyGroup, applyVPN, applyInformation, applyCustomImage, true, true);
        }

        /// <summary>
        /// The string overload identifies the template type by ID and is the only one with a reset
        /// flag, which defaults to false. The typed overloads below take one of the connection type
        /// enums and forward without that flag.
        /// </summary>
        public Connection CreateDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId, bool allowNull, string currentGroup, bool reset = false)
        {
            return TemplateManager.CreateDefaultTypeTemplate(defaultTemplateTypeId, subTemplateId, allowNull, currentGroup, reset);
        }

        public Connection CreateDefaultTypeTemplate(ConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            return TemplateManager.CreateDefaultTypeTemplate(connectionType, connectionSubType, allowNull, currentGroup);
        }

        public Connection CreateDefaultTypeTemplate(GroupConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            return TemplateManager.CreateDefaultTypeTemplate(connectionType, connectionSubType, allowNull, currentGroup);
        }

        public Connection CreateDefaultTypeTemplate(DataEntryConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            return TemplateManager.CreateDefaultTypeTemplate(connectionType, connectionSubType, allowNull, currentGroup);
        }

        public Connection CreateDefaultTypeTemplate(CredentialResolverConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            return TemplateManager.CreateDefaultTypeTemplate(connectionType, connectionSubType, allowNull, currentGroup);
        }

        public Connection CreateDefaultTypeTemplate(DocumentConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            return TemplateManager.CreateDefaultTypeTemplate(connectionType, connectionSubType, allowNull, currentGroup);
        }

        public Connection CreateFromTemplate(string id, bool allowEmpty = true)
        {
            return TemplateManager.CreateFromTemplate(id, allowEmpty);
        }

        /// <summary>
        /// CreateMyPersonalCredentials, CreateMyPersonalPrivateKey and CreateMyPrivilegedAccount
        /// all default allowNull to false and forward it unchanged.
        /// </summary>
        public Connection CreateMyPersonalCredentials(bool allowNull = false)
        {
            return TemplateManager.CreateMyPersonalCredentials(allowNull);
        }

        public Connection CreateMyPersonalPrivateKey(bool allowNull = false)
        {
            return TemplateManager.CreateMyPersonalPrivateKey(allowNull);
        }

        public Connection CreateMyPrivilegedAccount(bool allowNull = false)
        {
            return TemplateManager.CreateMyPrivilegedAccount(allowNull);
        }

        /// <summary>
        /// subTemplateId is optional here and in HasDefaultTypeTemplate; when it is omitted, null
        /// is forwarded.
        /// </summary>
        public bool EditDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId = null)
        {
            return TemplateManager.EditDefaultTypeTemplate(defaultTemplateTypeId, subTemplateId);
        }

        public Connection FindTemplate(string id)
        {
            return TemplateManager.FindTemplate(id);
        }

        public Connection FindTemplateByName(string name)
        {
            return TemplateManager.FindTemplateByName(name);
        }

        public string GetTemplateName(Connection connection)
        {
            return TemplateManager.GetTemplateName(connection);
        }

        public bool HasDefaultTypeTemplate(string defaultTemplateTypeId, string subTemplateId = null)
        {
            return TemplateManager.HasDefaultTypeTemplate(defaultTemplateTypeId, subTemplateId);
        }

        public void RemoveLocalTemplate(Connection connection)
        {
            // Always forwards true as the second argument when removing a local template, while
            // shared removal passes only the connection.
            TemplateManager.RemoveLocalTemplate(connection, true);
        }

        public void RemoveSharedTemplate(Connection connection)
        {
            TemplateManager.RemoveSharedTemplate(connection);
        }

        public void ResetDefaultTypeTemplate(string defaultTemplateTypeId)
        {
            TemplateManager.ResetDefaultTypeTemplate(defaultTemplateTypeId);
        }

        public CredentialMyPersonalCredentialResolver ResolveMyDefaultCredentials()
        {
            return TemplateManager.ResolveMyDefaultCredentials();
        }

        public CredentialMyPrivilegedAccountResolver ResolveMyPrivilegedAccount()
        {
            // Builds the privileged account with allowNull false, then creates a resolver from
            // that account's Credentials.
            var connection = CreateMyPrivilegedAccount(false);
            var credentialPrivilager = new CredentialMyPrivilegedAccountResolver(connection.Credentials);
            // The same connection is passed as both of Execute's first two arguments, with the
            // default repository destination. The resolver, not the connection, is returned, so
            // the caller receives it after Execute has run.
            credentialPrivilager.Execute(connection, connection, CredentialRepositoryDestination.Default);
            return credentialPrivilager;
        }

        public Connection SelectHostConnectorTemplate(Guid[] templatesID, bool allowLocalTemplates)
        {
            return TemplateManager.SelectHostConnectorTemplate(templatesID, allowLocalTemplates);
        }

        /// <summary>
        /// keepId, templates and isOpenWithParameters are forwarded unchanged; templates defaults
        /// to null.
        /// </summary>
        public Connection SelectTemplate(bool keepId = false, Connection[] templates = null, bool isOpenWithParameters = false)
        {
            return TemplateManager.SelectTemplate(keepId, templates, isOpenWithParameters);
        }

        public Connection SelectTemplate(bool keepId = false, Connection[] templates = null, bool allowLocalTemplates = false, bool isOpenWithParameters = false)
        {
            return TemplateManager.SelectTemplate(keepId, templates, isOpenWithParameters);
        }

        public void SetTemplateSourceID(Connection connection, bool resetID)
        {
            TemplateManager.SetTemplateSourceID(connection, resetID);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PsrApi.Data;
using PsrApi.Data.Behaviours;
using PsrApi.Data.Enums;
using PsrApi.Internals;



namespace PsrApi.Managers
{
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once UnusedMember.Global
    public class ContainerManager : BaseManager
    {
        private readonly PasswordManager _passwordManager;
        private readonly InheritanceManager _inheritanceManager;
        private readonly RightManager _rightManager;
        private readonly UserKeyManager _userKeyManager;
        private readonly GenericRightManager _genericRightManager;

        internal ContainerManager(PsrApi psrApi
            , PasswordManager passwordManager
            , InheritanceManager inheritanceManager
            , RightManager rightManager
            , UserKeyManager userKeyManager
            , GenericRightManager genericRightManager) : base(psrApi)
        {
            _passwordManager = passwordManager;
            _inheritanceManager = inheritanceManager;
            _rightManager = rightManager;
            _userKeyManager = userKeyManager;
            _genericRightManager = genericRightManager;
        }

        /// <summary>
        /// Gets a container list filter that can be used to fetch a filtered container list
        /// </summary>
        /// <param name="type">The container type to use</param>
        /// <param name="defaultFilter">True to set the default filter; False to simply return a new instance</param>
        /// <returns></returns>
        public Task<PsrContainerListFilter> GetContainerListFilter(PsrContainerType type, bool defaultFilter)
        {
            return _psrApi.ServiceClient.GetContainerListFilter(type, defaultFilter);
        }

        /// <summary>
        /// Gets a list of containers residing in the database
        /// </summary>
        /// <param name="containerType">The contaier type</param>
        /// <param name="containerListFilter">The filter to be applied to the container list</param>
        /// <param name="behaviours">The behaviours</param>
        /// <returns></returns>
        public Task<IEnumerable<PsrContainer>> GetContainerList(PsrContainerType containerType, PsrContainerListFilter containerListFilter, PsrBehaviours behaviours = null)
        {
            return _psrApi.ServiceClient.GetContainerList(containerType, containerListFilter, behaviours);
        }

        /// <summary>
        /// Gets the number of containers residing in the database
        /// </summary>
        /// <param name="containerType">The contaier type</param>
        /// <param name="containerListFilter">The filter to be applied to the container list</param>
        /// <returns></returns>
        public Task<int> GetContainerCount(PsrContainerType containerType, PsrContainerListFilter containerListFilter)
        {
            return _psrApi.ServiceClient.GetContainerCount(containerType, containerListFilter);
        }

        /// <summary>
        /// Gets a container (without content) specified by its id
        /// </summary>
        /// <param name="containerId"></param>
        /// <returns></returns>
        public Task<PsrContainer> GetContainer(Guid containerId)
        {
            return _psrApi.ServiceClient.GetContainer(containerId);
        }

        /// <summary>
        /// Updates a container (including items) in the database
        /// </summary>
        /// <param name="container">The container</param>
        /// <param name="behaviours">The behaviours</param>
        /// <returns></returns>
        public async Task<PsrContainer> UpdateContainer(PsrContainer container, PsrBehaviours behaviours = null)
        {
            // The container's own timestamp is set locally before upload, whatever the caller put
            // there.
            container.TimeStampUtc = DateTime.UtcNow;
            List<Tuple<string, byte[]>> privateKeys = new List<Tuple<string, byte[]>>();

            // Items without an id have not been stored yet; they are captured here because their
            // ids are overwritten after the update and this list is needed later to grant rights
            // to them.
            var newContainerItems = container.Items.Where(i => i.Id == Guid.Empty).ToList();
            newContainerItems.ForEach(i => i.DataStates = PsrDataStates.StateActive);

            if (container.ContainerType == PsrContainerType.ContainerTypePassword)
            {
                // Private keys are kept in memory by item name only until the rights below are
                // encrypted; they are not returned to the caller.
                privateKeys = PrepareContainerItems(container.Items);
            }

            var updatedContainer = await _psrApi.ServiceClient.UpdateContainer(container, behaviours);
            // Ids are matched back by item name, so two items with the same name both receive the
            // first match, and an item whose name is not found is reset to an empty id.
            container.Items.ForEach(i => i.Id = updatedContainer.Items.FirstOrDefault(newItem => newItem.Name == i.Name)?.Id ?? Guid.Empty);

            if (newContainerItems.Count > 0)
            {
                // Set id of new containerItems
                newContainerItems.ForEach(i => i.Id = updatedContainer.Items.FirstOrDefault(newItem => newItem.Name == i.Name)?.Id ?? Guid.Empty);
                // New items get the same legitimate rights as the container itself; this must run
                // after the update because the rights need the server-assigned item ids.
                var legitimateRightKeys = await _rightManager.GetLegitimateDataRights(container.Id, false, false);
                await _genericRightManager.SaveRights(newContainerItems.AsEnumerable<PsrData>().ToList(), legitimateRightKeys.ToList(), false, false);
            }

            if (container.ContainerType == PsrContainerType.ContainerTypePassword)
            {
                // This uses the items returned by the server, whose ids are current, and pairs
                // them with the private keys by name.
                var rightItems = await EncryptPasswordDataRights(updatedContainer, privateKeys);
                await _rightManager.BatchUpdateRights(rightItems);
            }

            return updatedContainer;
        }

        /// <summary>
        /// Adds a container to the database
        /// </summary>
        /// <param name="container">The container</param>
        /// <param name="parentOrganisationUnitId">The parent organisation unit id</param>
        /// <param name="rightTemplates">Right templates indicating which roles should have access to the new password</param>
        /// <param name="templateGroupId">The right template group id</param>
        /// <returns></returns>
        public async Task<PsrContainer> AddContainer(PsrContainer container, Guid? parentOrganisationUnitId, List<PsrDataRightTemplate> rightTemplates = null, Guid? templateGroupId = null)
        {
            // A password container cannot be placed without an organisation unit, and the unit id
            // is dereferenced below when right templates are applied.
            if (container.ContainerType == PsrContainerType.ContainerTypePassword && !parentOrganisationUnitId.HasValue)
            {
                throw new ArgumentException("Containers of type password must have a parent organisation unit.");
            }
            
            // Any tags set by the caller are discarded; a new container is always added without
            // tags.
            container.DataTags = new List<PsrDataTag>();
            List<Tuple<string, byte[]>> privateKeys = new List<Tuple<string, byte[]>>();

            if (container.ContainerType == PsrContainerType.ContainerTypePassword)
            {
                foreach (var item in container.Items.Where(i => i.IsPasswordItem() && i.PlainTextValue == null))
                {
                    item.PlainTextValue = "";
                }

                privateKeys = PrepareContainerItems(container.Items);
            }
            
            // The server assigns ids here, so rights and templates can only be applied to the
            // returned container, not to the one passed in.
            var newPassword = await _psrApi.ServiceClient.AddContainer(container, parentOrganisationUnitId);

            if (container.ContainerType == PsrContainerType.ContainerTypePassword)
            {
                var rightItems = await EncryptPasswordDataRights(newPassword, privateKeys);
                await _rightManager.BatchUpdateRights(rightItems);
                // Templates run after the creator's own rights have been written, and they reuse
                // the same private keys to encrypt right keys for further legitimates.
                await ApplyRightTemplate(newPassword, parentOrganisationUnitId.Value, rightTemplates, privateKeys, templateGroupId);
            }

            return newPassword;
        }

        /// <summary>
        /// Initializes a container item (e.g. for later update)
        /// </summary>
        /// <param name="containerItemType"></param>
        /// <returns></returns>
        public Task<PsrContainerItem> InitContainerItem(PsrContainerItemType containerItemType)
        {
            return _psrApi.ServiceClient.InitContainerItem(containerItemType);
        }

        /// <summary>
        /// Deletes a container from the database
        /// </summary>
        /// <param name="container">The container</param>
        /// <returns></returns>
        public Task DeleteContainer(PsrContainer container)
        {
            return _psrApi.ServiceClient.DeleteContainer(container);
        }

        /// <summary>
        /// Gets a container item specified by its id including its secret value
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        public Task<PsrContainerItem> GetContainerItemWithSecretValue(Guid itemId, string reason = "")
        {
            return _psrApi.ServiceClient.GetContainerItemWithSecretValue(itemId, reason);
        }

        /// <summary>
        /// Gets a container item specified by its id (without secret value)
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Task<PsrContainerItem> GetContainerItem(Guid itemId)
        {
            return _psrApi.ServiceClient.GetContainerItem(itemId);
        }

        /// <summary>
        /// Creates a new container from a base container
        /// </summary>
        /// <param name="baseContainer">The base container</param>
        /// <param name="newContainerType">The new container type</param>
        /// <returns></returns>
        public PsrContainer CreateContainerFromBaseContainer(PsrContainer baseContainer, PsrContainerType newContainerType)
        {
            // The new container points to its base through BaseContainerId and starts with an
            // empty item list that is filled below.
            var newContainer = new PsrContainer
            {
                Items = new List<PsrContainerItem>(),
                ContainerType = newContainerType,
                BaseContainerId = baseContainer.Id
            };
            
            foreach (var item in baseContainer.Items)
            {
                // Each item is copied separately so changes to the new container do not alter the
                // base container's item objects.
                newContainer.Items.Add(this.CreateContainerItemFromBaseContainerItem(item));
            }

            return newContainer;
        }

        /// <summary>
        /// Decrypts a container item's secret value
        /// </summary>
        /// <param name="item">The item (retrieved via <see cref="GetContainerItemWithSecretValue"/>)</param>
        /// <param name="reason">Required reason</param>
        /// <returns>The item's plaintext value</returns>
        public Task<string> DecryptContainerItem(PsrContainerItem item, string reason = "")
        {
            return _userKeyManager.DecryptContainerItem(item, reason);
        }

        /// <summary>
        /// Encrypts a container item's value using the user key
        /// </summary>
        /// <param name="item">The item</param>
        /// <param name="plaintext">The plain text value to encrypt</param>
        /// <returns></returns>
        public byte[] EncryptContainerItem(PsrContainerItem item, string plaintext)
        {
            return _userKeyManager.EncryptContainerItem(item, plaintext);
        }

        /// <summary>
        /// Gets the container's involved organisation unit(s) based on rights and inheritance
        /// </summary>
        /// <param name="dataId">The container id</param>
        /// <returns></returns>
        public Task<IList<Guid>> GetContainerInvolvedOrganisationUnit(Guid dataId)
        {
            return _psrApi.ServiceClient.GetContainerInvolvedOrganisationUnit(dataId);
        }

        /// <summary>
        /// Gets the history of a container
        /// </summary>
        /// <param name="containerType">The container type</param>
        /// <param name="id"></param>
        /// <returns></returns>
        public Task<IEnumerable<PsrContainerHistory>> GetContainerHistoryList(PsrContainerType containerType, Guid id)
        {
            return _psrApi.ServiceClient.GetContainerHistoryList(containerType, id);
        }

        /// <summary>
        /// Clones a container
        /// </summary>
        /// <param name="baseContainerId">The id of the base container</param>
        /// <returns></returns>
        public Task<PsrContainer> CloneContainer(Guid baseContainerId)
        {
            return _psrApi.ServiceClient.CloneContainer(baseContainerId);
        }

        /// <summary>
        /// Initializes the <see cref="PsrContainer"/> with items
        /// </summary>
        /// <param name="containerType"></param>
        /// <returns></returns>
        public Task<PsrContainer> InitContainer(PsrContainerType containerType)
        {
            return _psrApi.ServiceClient.InitContainer(containerType);
        }

        /// <summary>
        /// Gets the container's credential check which indicates if it can be propagated to an external service
        /// (e.g. Active Directory for users or user passwords)
        /// </summary>
        /// <param name="containerId"></param>
        /// <returns></returns>
        public Task<PsrCredentialCheck> GetCredentialCheck(Guid containerId)
        {
             return _psrApi.ServiceClient.GetCredentialCheck(containerId);
        }

        /// <summary>
        /// Creates a container item from a base container item
        /// </summary>
        /// <param name="baseContainerItem"></param>
        /// <returns></returns>
        private PsrContainerItem CreateContainerItemFromBaseContainerItem(PsrContainerItem baseContainerItem)
        {
            var containerItem = new PsrContainerItem
            {
                ContainerItemType = baseContainerItem.ContainerItemType,
                Name = baseContainerItem.Name,
                Description = baseContainerItem.Description,
                ContainerItemDescHighlightType = baseContainerItem.ContainerItemDescHighlightType,
                AllowedChars = baseContainerItem.AllowedChars,
                AllowOnlyGeneratedPasswords = baseContainerItem.AllowOnlyGeneratedPasswords,
                BaseContainerItemId = baseContainerItem.Id,
                ChangedOrganisationUnitId = baseContainerItem.ChangedOrganisationUnitId,
                CheckPolicy = baseContainerItem.CheckPolicy,
                ContainerId = baseContainerItem.ContainerId,
                DataStates = baseContainerItem.DataStates,
                Id = baseContainerItem.Id,
                Mandatory = baseContainerItem.Mandatory,
                MaxLength = baseContainerItem.MaxLength,
                MinLength = baseContainerItem.MinLength,
                PolicyId = baseContainerItem.PolicyId,
                Position = baseContainerItem.Position,
                PublicKey = baseContainerItem.PublicKey,
                Regex = baseContainerItem.Regex,
                TimeStampUtc = baseContainerItem.TimeStampUtc,
                Quality = baseContainerItem.Quality,
                SecretValueRequiredReason = baseContainerItem.SecretValueRequiredReason,
                NoPermission = baseContainerItem.NoPermission,
                Value = baseContainerItem.Value,
                ValueBool = baseContainerItem.ValueBool,
                ValueDateUtc = baseContainerItem.ValueDateUtc,
                ValueDecimal = baseContainerItem.ValueDecimal,
                ValueInt = baseContainerItem.ValueInt
            };

            // The list is copied rather than shared, so editing choices on the copy leaves the
            // base item unchanged.
            if (baseContainerItem.ListItems != null)
            {
                containerItem.ListItems = new List<string>();
                containerItem.ListItems.AddRange(baseContainerItem.ListItems);
            }

            // The encrypted value of a password item is never carried into the copy; a secret
            // encrypted for the base item must be set again.
            if (containerItem.IsPasswordItem())
            {
                containerItem.Value = null;
            }

            return containerItem;
        }
        
        /// <summary>
        /// Encrypts the password items' values and returns their private keys.
        /// This is only used for new <see cref="PsrContainer"/> instances or those with changed items.
        /// </summary>
        /// <param name="items">The items to process</param>
        /// <returns></returns>
        private List<Tuple<string, byte[]>> PrepareContainerItems(List<PsrContainerItem> items)
        {
            // Positions are renumbered for all items, not only password items, so the list order
            // becomes the stored order: the third item gets position 2.
            SetPasswordItemPositions(items);

            var passwordItems = items.Where(i => i.IsPasswordItem());
            var privateKeys = new List<Tuple<string, byte[]>>();

            foreach (var item in passwordItems)
            {
                // An item that already has an encrypted value and no new plain text keeps a null
                // plain text here, which is then passed to the strength check and the encryption.
                if (item.PlainTextValue == null && item.Value == null)
                {
                    item.PlainTextValue = "";
                }

                // set password strength
                item.Quality = _passwordManager.GetPasswordStrength(item.PlainTextValue);

                var privKey = _userKeyManager.EncryptContainerItem(item, item.PlainTextValue);
                // Keys are matched later by item name, so item names should be unique within a
                // container.
                privateKeys.Add(new Tuple<string, byte[]>(item.Name, privKey));
            }

            return privateKeys;
        }
        
        /// <summary>
        /// Sets the positions of the password items
        /// </summary>
        /// <param name="items"></param>
        private void SetPasswordItemPositions(List<PsrContainerItem> items)
        {
            // Positions start at zero and follow list order, overwriting any position the caller
            // set.
            for (var i = 0; i < items.Count; i++)
            {
                items[i].Position = i;
            }
        }

        /// <summary>
        /// Creates batch right items containing encrypted right keys including right keys of inherited data rights
        /// </summary>
        /// <param name="privateKeys">A list of tuplets containing the item name and its corresponding private key</param>
        /// <returns></returns>
        private async Task<List<PsrBatchRightItem>> EncryptPasswordDataRights(PsrContainer password, List<Tuple<string, byte[]>> privateKeys)
        {
            var batchRightItems = new List<PsrBatchRightItem>();

            foreach (var item in password.Items.Where(i => i.IsPasswordItem()))
            {
                // Entries with a null key are skipped, so items that produced no private key get
                // no right updates.
                var privKey =
                    privateKeys.FirstOrDefault(pt => pt.Item1 == item.Name && pt.Item2 != null);

                if (privKey != null)
                {
                    // Each returned key is a tuple of data id, legitimate id and encrypted right
                    // key, mapped directly onto the batch item below.
                    var dataRightKeys = await _userKeyManager.EncryptRightKeysAndReturn(item, privKey.Item2);

                    batchRightItems.AddRange(dataRightKeys.Select(key => new PsrBatchRightItem()
                    {
                        ItemType = PsrBatchRightItemType.UpdateLegitimateDataRightKey,
                        DataId = key.Item1,
                        LegitimateId = key.Item2,
                        RightKey = key.Item3
                    }));
                }
            }

            return batchRightItems;
        }

        /// <summary>
        /// Applies a list of templates to the password
        /// </summary>
        /// <param name="password">The password</param>
        /// <param name="parentOrganisationUnitId">The parent organisation unit id of the <see cref="password"/></param>
        /// <param name="rightTemplates">The templates</param>
        /// <param name="privateKeys">A list of tuplets containing the item name and its corresponding private key</param>
        /// <param name="templateGroupId">The right template group id</param>
        /// <returns></returns>
        private async Task ApplyRightTemplate(PsrContainer password, Guid parentOrganisationUnitId
            , List<PsrDataRightTemplate> rightTemplates, List<Tuple<string, byte[]>> privateKeys, Guid? templateGroupId = null)
        {
            // An empty unit id means there is no parent to inherit from, so no templates are
            // applied.
            if (parentOrganisationUnitId == Guid.Empty)
            {
                return;
            }

            await _inheritanceManager.Run(password, rightTemplates, FetchRightKeysCallback, parentOrganisationUnitId, templateGroupId, PsrEntityObjectType.EntityObjectTypePassword, password.BaseContainerId);

            // Called by the inheritance run with a stored item id; it returns null when the id or
            // its private key is unknown, so that item gets no right keys.
            async Task<List<PsrBatchRightItem>> FetchRightKeysCallback(Guid passwordItemId)
            {
                var containerItem = password.Items.FirstOrDefault(i => i.Id == passwordItemId);

                if (containerItem == null)
                {
                    return null;
                }

                // Unlike the lookup when encrypting rights, this one does not skip entries with a
                // null key.
                var privKey = privateKeys.FirstOrDefault(pk => pk.Item1 == containerItem.Name);

                if (privKey == null)
                {
                    return null;
                }

                var encKeys = await _userKeyManager.EncryptRightKeysAndReturn(containerItem, privKey.Item2);

                return encKeys.Select(key => new PsrBatchRightItem()
                {
                    ItemType = PsrBatchRightItemType.UpdateLegitimateDataRightKey,
                    DataId = key.Item1,
                    LegitimateId = key.Item2,
                    RightKey = key.Item3
                }).ToList();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PsrApi.Data;
using PsrApi.Data.Enums;



namespace PsrApi.Managers
{
    public class DataBindingManager : BaseManager
    {
        internal DataBindingManager(PsrApi psrApi) : base(psrApi)
        {
        }

        /// <summary>
        /// Adds a data binding
        /// </summary>
        /// <param name="dataId"></param>
        /// <param name="dataType"></param>
        /// <param name="parentId"></param>
        /// <param name="parentType"></param>
        /// <returns></returns>
        public Task AddDataBinding(Guid dataId, PsrEntityObjectType dataType, Guid parentId, PsrEntityObjectType parentType)
        {
            // Links the data to a parent; the two type arguments describe the data and the parent
            // respectively.
            return _psrApi.ServiceClient.AddDataBinding(dataId, dataType, parentId, parentType);
        }
        
        /// <summary>
        /// Remove all data references of a certain entity or all entities
        /// </summary>
        /// <param name="dataId"></param>
        /// <param name="parentType"></param>
        /// <returns></returns>
        public Task RemoveAllDataBinding(Guid dataId, PsrEntityObjectType? parentType = null)
        {
            // When parentType is null, bindings to parents of every type are removed; otherwise
            // only bindings to parents of that type are removed.
            return _psrApi.ServiceClient.RemoveAllDataBinding(dataId, parentType);
        }

        /// <summary>
        /// Gets a list of data references where <see cref="dataId"/> is part of
        /// </summary>
        /// <param name="dataId"></param>
        /// <param name="parentType">The type of the parent data (optional)</param>
        /// <returns></returns>
        public Task<IEnumerable<PsrDataBinding>> GetDataBindingsByData(Guid dataId, PsrEntityObjectType? parentType)
        {
            // Pass null for parentType to get bindings to parents of any type.
            return _psrApi.ServiceClient.GetDataBindingByData(dataId,parentType);
        }
        
        /// <summary>
        /// Gets a list of data references which are part of the parent <see cref="parentId"/>
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="dataType">The data type (optional)</param>
        /// <returns></returns>
        public Task<IEnumerable<PsrDataBinding>> GetDataBindingsByParent(Guid parentId, PsrEntityObjectType? dataType = null)
        {
            // When dataType is null, bindings of every data type under the parent are returned.
            return _psrApi.ServiceClient.GetDataBindingsByParent(parentId, dataType);
        }
        
        /// <summary>
        /// Removes a specific data reference
        /// </summary>
        /// <param name="id">The id</param>
        /// <param name="parentId">The parent of data id</param>
        /// <returns></returns>
        public Task RemoveDataBinding(Guid id, Guid parentId)
        {
            // Both ids are passed so only the binding between this data and this parent is
            // removed.
            return _psrApi.ServiceClient.RemoveDataBinding(id, parentId);
        }
    }    
}

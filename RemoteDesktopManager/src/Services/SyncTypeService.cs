/*
 * Forwards sync connection type queries, such as descriptor lookups, type IDs and the list of sync
 * connections, to the static SyncTypeManager and keeps no state.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class SyncTypeService : ISyncTypeService
    {
        public IConnectionTypeDescriptor[] Descriptors => SyncTypeManager.Descriptors;

        /// <summary>
        /// Reports the literal "ContactTypeService" rather than the class name, so any lookup by
        /// service name must use that string.
        /// </summary>
        public string ServiceName => "ContactTypeService";

        /// <summary>
        /// The array cast succeeds only when the manager's runtime array is a SyncTypeDescriptor[];
        /// otherwise reading this view throws InvalidCastException.
        /// </summary>
        SyncTypeDescriptor[] IBaseConnectionTypeService<SyncConnectionType, SyncTypeDescriptor>.Descriptors => (SyncTypeDescriptor[])Descriptors;

        SyncTypeDescriptor[] ISyncTypeService.Descriptors => (SyncTypeDescriptor[])Descriptors;

        public Connection[] SyncConnections => SyncTypeManager.SyncConnections;

        public SyncTypeDescriptor Find(SyncConnectionType connectionType, string connectionSubType)
        {
            return SyncTypeManager.Find(connectionType, connectionSubType);
        }

        public string GetTypeID(SyncConnectionType connectionType, string connectionSubType)
        {
            return SyncTypeManager.GetTypeID(connectionType, connectionSubType);
        }
    }
}

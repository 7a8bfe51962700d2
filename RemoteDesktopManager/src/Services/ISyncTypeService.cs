/*
 * Binds the generic descriptor service to SyncConnectionType and SyncTypeDescriptor, adding a
 * connection list and a type-identifier lookup.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered SyncTypeService.
    /// </summary>
    public interface ISyncTypeService : IBaseConnectionTypeService<SyncConnectionType, SyncTypeDescriptor>
    {
        /// <summary>
        /// Its signature matches the inherited generic Descriptors, so one public property can
        /// implement both; new only hides the inherited member.
        /// </summary>
        new SyncTypeDescriptor[] Descriptors { get; }

        Connection[] SyncConnections { get; }
        string GetTypeID(SyncConnectionType connectionType, string connectionSubType);
    }
}


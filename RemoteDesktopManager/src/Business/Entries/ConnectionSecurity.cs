using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The permissions of an entry: who may view it, the rights overridden per role, offline use.</summary>
    public class ConnectionSecurity
    {
        public SecurityRoleOverride RoleOverride { get; set; }

        public SecurityRoleOverride ViewOverride { get; set; }

        public string[] ViewRoles { get; set; } = new string[0];

        public ConnectionPermission[] Permissions { get; set; } = new ConnectionPermission[0];

        public AllowOffline AllowOffline { get; set; }

        public SynchronizeDocumentToOfflineMode SynchronizeDocumentToOfflineMode { get; set; }

        /// <summary>A text that changes whenever the permissions change (compared to see whether a save changed them).</summary>
        public string GetPermissionStamp()
        {
            var stamp = new System.Text.StringBuilder();
            stamp.Append(RoleOverride).Append('|').Append(ViewOverride).Append('|').Append(AllowOffline).Append('|');
            stamp.Append(string.Join(",", ViewRoles ?? new string[0])).Append('|');
            foreach (var permission in Permissions ?? new ConnectionPermission[0])
            {
                stamp.Append(Daldevel.RemoteDesktopManager.Managers.SerializationManager.SaveObjectToString(permission)).Append(';');
            }

            return stamp.ToString();
        }
    }
}

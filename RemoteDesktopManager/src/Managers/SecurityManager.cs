using System;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The current user's rights. The data sources here keep no users of their own: there is one
    /// user, the one the engine was set up for, and that user is administrator. Entry rights come
    /// from the entry's security group (none here) and the administrator holds them all.
    /// </summary>
    public static class SecurityManager
    {
        #region User

        /// <summary>The user the selected data source's engine works for.</summary>
        public static UserInfo User => EngineCurrencyManager.DataSourceEngine?.User;

        public static Guid? UserInfoID => User?.ID;

        public static bool IsAdministrator => User?.IsAdministrator ?? true;

        /// <summary>The name of the person using this machine (stamped as creator and editor of entries).</summary>
        public static string CurrentWindowsUserName
        {
            get
            {
                var domain = Environment.UserDomainName;
                return string.IsNullOrEmpty(domain) || string.Equals(domain, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                    ? Environment.UserName
                    : domain + "\\" + Environment.UserName;
            }
        }

        /// <summary>The security part of the data source the rights were loaded from.</summary>
        public static DataSourceSecurity SecurityDataSource => securityDataSource?.Security;

        /// <summary>The object the two-factor configuration dialog saves through.</summary>
        public static object DefaultManager => ConnectionManager.DataSource?.Security;

        /// <summary>User settings kept by a server for the user; the data sources here keep none.</summary>
        public static CustomSecurity CustomSecurity { get; private set; }

        /// <summary>The user's settings were changed elsewhere and the registration must be read again.</summary>
        public static bool HasEditableUserChanged { get; set; }

        /// <summary>The user was already told that access to the data source was lost.</summary>
        public static bool UserAlreadyLostAccess { get; set; }

        public static bool LoadSecurity(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null)
                return false;

            securityDataSource = dataSource;
            return dataSource.Engine.SecurityProvider.Initialize();
        }

        public static bool UserHasAccess(UserInfo user)
        {
            return user != null;
        }

        /// <summary>The data source's settings changed: the engine's user is set up again when it has none.</summary>
        public static void ApplyDataSourceSettings(ConnectionEngine engine)
        {
            if (engine?.DataSource == null)
                return;

            if (engine.User == null)
                engine.SecurityProvider.Initialize();
        }

        public static void ResetUserSecurityContextAndCaches()
        {
            CustomSecurity = null;
            UserAlreadyLostAccess = false;
            EngineCurrencyManager.DataSourceEngine?.ResetSecurity();
            GroupInfoManager.ResetCache();
            RoleManager.ResetCache();
        }

        #endregion

        #region Security groups

        /// <summary>The security groups the user belongs to (directly, or also through their parents).</summary>
        public static Guid[] GetUserGroupInfos(Guid userInfoID, bool includeInherited)
        {
            return GroupInfoManager.GetUserGroupInfos(userInfoID, includeInherited);
        }

        /// <summary>An entry without a security group is open to all; otherwise the user must be in its group, or be administrator.</summary>
        public static bool HasAccess(Guid securityGroup, Guid[] userGroups)
        {
            if (IsAdministrator || securityGroup == Guid.Empty)
                return true;

            return userGroups != null && userGroups.Contains(securityGroup);
        }

        public static string GetSecurityGroupName(Guid securityGroup, GroupInfoEntity[] securityGroups)
        {
            if (securityGroup == Guid.Empty || securityGroups == null)
                return string.Empty;

            var group = securityGroups.FirstOrDefault(g => g != null && g.ID == securityGroup);
            return group == null ? string.Empty : (string)group.Name;
        }

        #endregion

        #region Rights

        public static bool CanExport => IsAdministrator;

        public static bool RevealPasswordDisabled => !IsAdministrator;

        public static bool AllowSendKeyPassword => IsAdministrator;

        public static bool AllowRevealPassword(Connection connection, bool forClipboard)
        {
            return connection != null && (IsAdministrator || HasAccess(connection.SecurityGroup, CurrentUserGroups()));
        }

        public static bool EnableEdit(Connection connection)
        {
            return connection != null && !ConnectionManager.DataSource.IsReadOnly && (IsAdministrator || HasAccess(connection.SecurityGroup, CurrentUserGroups()));
        }

        /// <summary>May the user add entries in the folder entry.</summary>
        public static SecurityRightResult CanAdd(Connection group)
        {
            if (group == null)
                return new SecurityRightResult(false, "Add");

            return new SecurityRightResult(EnableEdit(group), "Add", (string)group.Group);
        }

        /// <summary>May the user add entries in the folder with that path (the root when empty).</summary>
        public static SecurityRightResult CanAddInGroup(string group)
        {
            if (ConnectionManager.DataSource == null || ConnectionManager.DataSource.IsReadOnly)
                return new SecurityRightResult(false, "Add", group);

            if (string.IsNullOrEmpty(group) || IsAdministrator)
                return new SecurityRightResult(true, "Add", group);

            var folder = EngineCurrencyManager.CurrentUIEngine?.FindConnectionGroup(group, true);
            return folder == null ? new SecurityRightResult(true, "Add", group) : CanAdd(folder);
        }

        private static Guid[] CurrentUserGroups()
        {
            return UserInfoID.HasValue ? GetUserGroupInfos(UserInfoID.Value, true) : new Guid[0];
        }

        #endregion

        private static BaseConnectionDataSource securityDataSource;
    }
}

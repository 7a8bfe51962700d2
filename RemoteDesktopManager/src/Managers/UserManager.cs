using System;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>Names of the data source's users.</summary>
    public static class UserManager
    {
        /// <summary>The user's name; the id itself when the user is not known here.</summary>
        public static string GetUserNameByUserInfoID(Guid userInfoID)
        {
            var user = SecurityManager.User;
            if (user != null && user.ID == userInfoID)
                return user.Name;

            return userInfoID == Guid.Empty ? string.Empty : userInfoID.ToString();
        }
    }
}

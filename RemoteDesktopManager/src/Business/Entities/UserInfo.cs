using System;

namespace Daldevel.RemoteDesktopManager.Business.Entities
{
    /// <summary>The user an engine works for.</summary>
    public class UserInfo
    {
        public UserInfo()
        {
        }

        public UserInfo(string name, bool isAdministrator)
        {
            ID = Guid.NewGuid();
            Name = name;
            IsAdministrator = isAdministrator;
        }

        public Guid ID { get; set; }

        public string Name { get; set; }

        public bool IsAdministrator { get; set; }

        /// <summary>What the data source keeps of the user's security (none for the data sources here).</summary>
        public UserSecurity UserSecurity { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}

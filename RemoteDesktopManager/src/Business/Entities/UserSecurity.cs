namespace Daldevel.RemoteDesktopManager.Business.Entities
{
    /// <summary>The security a data source keeps for a user: the user's own settings, serialized.</summary>
    public class UserSecurity
    {
        public string CustomSecurity { get; set; }
    }
}

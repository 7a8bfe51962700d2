namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The key identifying this device to the Lucid service.</summary>
    public class LucidDeviceKey
    {
    }

    /// <summary>A data-source system message the user chose not to see again.</summary>
    public class IgnoredSystemMessageInfo
    {
        public IgnoredSystemMessageInfo()
        {
        }

        public IgnoredSystemMessageInfo(string dbID)
        {
            DBID = dbID;
        }

        public string DBID { get; set; }

        public string Message { get; set; }
    }
}

using System;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    // Option settings whose content no code reads yet; they keep their place in the option file.

    public interface IOption
    {
    }

    public class ApplicationToolCustom
    {
    }

    public class DuplicateEntryReportConfiguration
    {
    }

    public class InventoryOption
    {
    }

    public class LogFilter
    {
    }

    public class OptionReport
    {
    }

    public class OptionUILayout
    {
    }

    public class OptionVariable
    {
    }

    public class PasswordConfiguration
    {
    }

    public class SearchItemParameters
    {
    }

    public class ShortcutDefinition
    {
    }

    public class TodoFilterOption
    {
    }

    public class UserInfoTemplate
    {
    }

    public class WindowUIStyle
    {
    }

    public class CustomInstallationPath
    {
        public string Path { get; set; }
    }

    public class OptionSessionTool
    {
        public string ID { get; set; }

        public bool Visible { get; set; }
    }

    public class OptionGlobalAddOnSettings
    {
        public OptionGlobalAddOnSettings()
        {
        }

        public OptionGlobalAddOnSettings(Guid addOnId, string data)
        {
            AddOnId = addOnId;
            Data = data;
        }

        public Guid AddOnId { get; set; }

        public string Data { get; set; }
    }

    /// <summary>The registration kept in the option file's token.</summary>
    public class SerialToken
    {
        public string Serial { get; set; }

        public Guid DataSourceID { get; set; }
    }

    /// <summary>The web proxy of the application; see ProxyManager.</summary>
    public class ProxySettings
    {
        public ProxySettingType ProxySettingType { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }

    /// <summary>A risky-event hash the user accepted for an entry.</summary>
    public class ConnectionEventHash
    {
        public Guid ConnectionGuid { get; set; }
    }
}

// Namespaces the business files import that hold no type of this build yet. Each is declared here
// with a description, so the imports resolve; types that later land in one of them join it.

namespace Daldevel.DatabaseUpgrade
{
    /// <summary>Schema upgrades of the database data sources.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.Resources
{
    /// <summary>Shared resources of the Daldevel libraries.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.Utils.Security
{
    /// <summary>Security helpers of the utility library.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.ConfigurationManager
{
    /// <summary>Configuration files of the Daldevel applications.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.Controls
{
    /// <summary>Shared controls of the Daldevel applications.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.Controls.NetCore
{
    /// <summary>Shared controls of the .NET builds.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.Crypto
{
    /// <summary>Cryptographic helpers of the Daldevel libraries.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.Resources.Languages
{
    /// <summary>Language resources of the Daldevel libraries.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.Server
{
    /// <summary>Server-side types shared with the applications.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.Server.EntryNextAction
{
    /// <summary>What a server asks the application to do after an entry action.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.Utils.Converters
{
    /// <summary>Value converters of the utility library.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.Utils.Xml
{
    /// <summary>XML helpers of the utility library.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    /// <summary>Importers of other applications' files.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.RemoteDesktopManager.Business.PowerShell
{
    /// <summary>PowerShell settings of the entries.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.RemoteDesktopManager.Business.Results
{
    /// <summary>Results of business operations.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.RemoteDesktopManager.Business.Security
{
    /// <summary>Security settings of the business layer.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.RemoteDesktopManager.Business.VpnOptions
{
    /// <summary>VPN settings of the options.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.RemoteDesktopManager.Common
{
    /// <summary>Types shared by the application's parts.</summary>
    internal static class NamespaceDoc
    {
    }
}

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>Access to the online service.</summary>
    internal static class NamespaceDoc
    {
    }
}

// Imported by the business files, holding no type of their own here.
namespace Core.DataSources { }
namespace Core.Resources { }
namespace Core.Windows { }
namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results.Rdp { }
namespace Daldevel.RemoteDesktopManager.Business.DataSources.Managers { }
namespace Daldevel.RemoteDesktopManager.Business.DataSources.Sql { }
namespace Daldevel.RemoteDesktopManager.Business.Settings { }
namespace Daldevel.RemoteDesktopManager.Business.Structures { }
namespace Daldevel.RemoteDesktopManager.CredentialManagement { }
namespace Daldevel.RemoteDesktopManager.Data { }
namespace Daldevel.RemoteDesktopManager.DelayLoad { }
namespace Daldevel.RemoteDesktopManager.Drawing { }
namespace Daldevel.RemoteDesktopManager.Enums { }
namespace Daldevel.RemoteDesktopManager.Extensions { }
namespace Daldevel.RemoteDesktopManager.Helpers { }
namespace Daldevel.RemoteDesktopManager.Managers.Notifiers { }
namespace Daldevel.RemoteDesktopManager.Models { }
namespace Daldevel.RemoteDesktopManager.Presentation { }
namespace Daldevel.RemoteDesktopManager.Remote.RemoteProtocol { }
namespace Daldevel.RemoteDesktopManager.Storage.DataAccessLayer { }
namespace Daldevel.RemoteDesktopManager.Themes { }
namespace Daldevel.RemoteDesktopManager.Utilities { }

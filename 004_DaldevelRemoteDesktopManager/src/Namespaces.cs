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

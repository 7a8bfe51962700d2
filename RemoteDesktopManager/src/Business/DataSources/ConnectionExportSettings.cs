using System.Security;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// What an .rdm export holds and how it is protected.
    /// </summary>
    public class ConnectionExportSettings
    {
        /// <summary>Entries reached only through a shortcut (another folder) are left out.</summary>
        public bool ExcludeShortcuts { get; set; }

        public SerializationFormat ExportSerializationFormat { get; set; } = SerializationFormat.Both;

        public bool IncludeAttachments { get; set; }

        public bool IncludeCredentials { get; set; }

        public bool IncludeDocumentation { get; set; }

        /// <summary>Entries the exported ones use (credentials, VPN, gateways) are exported too.</summary>
        public bool IncludeRelated { get; set; }

        public bool IncludeSecurityGroups { get; set; }

        public bool LogExport { get; set; } = true;

        /// <summary>The key the export is encrypted with; empty writes it in the clear.</summary>
        public SecureString MasterKey { get; set; }

        public bool RemoveAllGroups { get; set; }

        public bool RemovePermissions { get; set; }

        public RDMExportVersion Version { get; set; } = RDMExportVersion.Version2;
    }
}

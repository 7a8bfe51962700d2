using System;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// One vault of an .rdx file: the vault's identity and settings with its .rdm export.
    /// </summary>
    [Serializable]
    public class RDMVaultExport
    {
        public string DatabaseID { get; set; }

        public RDMExport RDMExport { get; set; }

        public bool VaultAllowOffline { get; set; }

        public string VaultDescription { get; set; }

        public string VaultID { get; set; }

        public string VaultName { get; set; }
    }
}

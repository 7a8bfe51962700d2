using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Settings an administrator enforces for every user of the machine (see PolicyManager).
    /// Each one left out keeps the user's choice.
    /// </summary>
    [Serializable]
    public class ApplicationPolicy
    {
        public bool CheckForServerCertificateRevocation { get; set; }

        public bool DisableLocalDriveSharing { get; set; }

        public bool DisableOpenWithParameters { get; set; }

        public bool EnableMergeCredentialListWithSessions { get; set; }

        public bool EnableMergeSessionToolListWithSessions { get; set; }

        public bool ForceDisableAllSessionEvents { get; set; }

        public bool IgnoreApplicationCertificateErrors { get; set; }

        /// <summary>The offline mode imposed on data sources; null imposes none.</summary>
        public OfflineMode? OfflineMode { get; set; }

        public bool OnlyAllowCredentialsInPrivateVault { get; set; }
    }
}

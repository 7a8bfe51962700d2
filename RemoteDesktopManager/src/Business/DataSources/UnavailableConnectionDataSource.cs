using System;
using System.Security;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// A data source kept on a cloud or vendor server that exists nowhere here. Its settings
    /// are kept like any other data source's, but it opens nothing: it tells the user it is not
    /// available here, holds no entries and saves none.
    /// </summary>
    [Serializable]
    public abstract class UnavailableConnectionDataSource : BaseConnectionDataSource
    {
        /// <summary>Address of the server or service, as the user entered it.</summary>
        public string Server { get; set; }

        public string UserName { get; set; }

        [XmlIgnore]
        public override DataSourceType DataSourceType => DataSourceType.Online;

        [XmlIgnore]
        public override bool IsReadOnly => true;

        [XmlIgnore]
        public string NotAvailableMessage => string.Format("The data source type {0} is not available here.", TypeName);

        protected void TellNotAvailable()
        {
            UIService.ShowErrorMessage(NotAvailableMessage);
        }

        public override bool Initialize()
        {
            TellNotAvailable();
            IsLogged = false;
            IsReady = false;
            return false;
        }

        public override bool PingOnline(bool showError)
        {
            if (showError)
            {
                TellNotAvailable();
            }

            return false;
        }

        public override Connection[] GetConnections()
        {
            return new Connection[0];
        }

        public override bool? SaveConnection(Connection connection)
        {
            TellNotAvailable();
            return null;
        }

        public override bool DeleteConnection(Connection connection)
        {
            TellNotAvailable();
            return false;
        }
    }

    /// <summary>The vendor's online data source.</summary>
    [Serializable]
    public class RDMOConnectionDataSource : UnavailableConnectionDataSource
    {
        [XmlIgnore]
        public override string TypeName => "Online";
    }

    /// <summary>A vendor server that brokers privileged credentials (PAM) besides keeping entries.</summary>
    [Serializable]
    public class RDMSConnectionDataSource : UnavailableConnectionDataSource
    {
        [XmlIgnore]
        public override DataSourceType DataSourceType => DataSourceType.DVLS;

        [XmlIgnore]
        public override string TypeName => "Server";

        /// <summary>What to do next with a PAM credential; none without the server.</summary>
        public EntryAction? GetPamNextAction(Guid pamCredentialId)
        {
            TellNotAvailable();
            return null;
        }

        public bool CheckoutPamCredential(Guid pamCredentialId)
        {
            TellNotAvailable();
            return false;
        }

        public PamBrokeringCredential GetPamCredentialsForBrokeringById(string credentialId, bool includePassword)
        {
            TellNotAvailable();
            return null;
        }

        public SecureString GetPamPassword(string credentialId)
        {
            TellNotAvailable();
            return null;
        }
    }

    /// <summary>A PAM credential as a server hands it out for a session.</summary>
    public class PamBrokeringCredential
    {
        public string Username { get; set; }

        public string Domain { get; set; }

        public bool CanReadSensitiveData { get; set; }
    }

    /// <summary>The vendor's online drive.</summary>
    [Serializable]
    public class DaldevelOnlineDriveConnectionDataSource : UnavailableConnectionDataSource
    {
        /// <summary>The application password of the drive account, encrypted with the application master key when there is one.</summary>
        public string ApplicationPassword { get; set; }

        [XmlIgnore]
        public override string TypeName => "Online Drive";

        /// <summary>Encrypts the kept application password again, from the old master key to the new one (null: none).</summary>
        public void RekeyApplicationPassword(byte[] oldMasterKey, byte[] newMasterKey)
        {
            if (string.IsNullOrEmpty(ApplicationPassword))
            {
                return;
            }

            var plain = oldMasterKey == null ? ApplicationPassword : Daldevel.Cryptography.Managed.DecryptWithKeyAsUtf8String(ApplicationPassword, oldMasterKey);
            ApplicationPassword = newMasterKey == null ? plain : Daldevel.Cryptography.Managed.EncryptWithKeyAsBase64String(plain, newMasterKey);
        }
    }

    [Serializable]
    public class DropBoxConnectionDataSource : UnavailableConnectionDataSource
    {
        [XmlIgnore]
        public override string TypeName => "Dropbox";
    }

    [Serializable]
    public class GoogleDriveConnectionDataSource : UnavailableConnectionDataSource
    {
        [XmlIgnore]
        public override string TypeName => "Google Drive";
    }

    [Serializable]
    public class FtpConnectionDataSource : UnavailableConnectionDataSource
    {
        [XmlIgnore]
        public override string TypeName => "FTP";
    }

    [Serializable]
    public class SFTPConnectionDataSource : UnavailableConnectionDataSource
    {
        [XmlIgnore]
        public override string TypeName => "SFTP";
    }

    [Serializable]
    public class S3ConnectionDataSource : UnavailableConnectionDataSource
    {
        [XmlIgnore]
        public override string TypeName => "Amazon S3";
    }

    [Serializable]
    public class WebDavConnectionDataSource : UnavailableConnectionDataSource
    {
        [XmlIgnore]
        public override string TypeName => "WebDAV";
    }

    [Serializable]
    public class WebConnectionDataSource : UnavailableConnectionDataSource
    {
        [XmlIgnore]
        public override string TypeName => "Web";
    }

    [Serializable]
    public class WaykConnectionDataSource : UnavailableConnectionDataSource
    {
        [XmlIgnore]
        public override string TypeName => "Wayk";
    }

    /// <summary>A Hub vault data source; with a personal vault beside it (PrivateVaultDataSource).</summary>
    [Serializable]
    public class HubConnectionDataSource : UnavailableConnectionDataSource
    {
        [XmlIgnore]
        public override string TypeName => "Hub Business";

        /// <summary>The personal vault of the signed-in user; none without the Hub.</summary>
        [XmlIgnore]
        public HubPrivateConnectionDataSource PrivateVaultDataSource { get; set; }
    }

    [Serializable]
    public class HubPersonalConnectionDataSource : UnavailableConnectionDataSource
    {
        [XmlIgnore]
        public override string TypeName => "Hub Personal";
    }

    /// <summary>The personal vault of a Hub data source (Parent).</summary>
    [Serializable]
    public class HubPrivateConnectionDataSource : UnavailableConnectionDataSource
    {
        public HubPrivateConnectionDataSource()
        {
        }

        public HubPrivateConnectionDataSource(HubConnectionDataSource parent)
        {
            Parent = parent;
        }

        [XmlIgnore]
        public override string TypeName => "Hub Personal Vault";

        [XmlIgnore]
        public HubConnectionDataSource Parent { get; set; }

        [XmlIgnore]
        public override bool PrivateVaultMode => true;

        [XmlIgnore]
        public override BaseConnectionDataSource PrivateVaultParentDataSource => Parent;
    }
}

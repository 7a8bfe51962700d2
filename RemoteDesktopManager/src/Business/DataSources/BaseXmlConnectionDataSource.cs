using System;
using System.Security;
using System.Xml.Serialization;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// A data source kept in an XML document, optionally protected with a master key: with a key
    /// the whole document is encrypted with it.
    /// </summary>
    [Serializable]
    public abstract class BaseXmlConnectionDataSource : BaseConnectionDataSource
    {
        private SecureString masterKey;

        /// <summary>When set, the master key is asked each time and never kept with the settings.</summary>
        public bool PromptForMasterKeyPassword { get; set; }

        /// <summary>The master key in plain text, kept with the (encrypted) sensitive options unless it is asked each time.</summary>
        public string MasterKeyPassword { get; set; }

        public bool ShouldSerializeMasterKeyPassword()
        {
            return !PromptForMasterKeyPassword && !string.IsNullOrEmpty(MasterKeyPassword);
        }

        [XmlIgnore]
        public SecureString MasterKey
        {
            get
            {
                if (StringUtils.IsNullOrEmpty(masterKey) && !string.IsNullOrEmpty(MasterKeyPassword))
                {
                    masterKey = MasterKeyPassword.ToSecureString();
                }

                return masterKey;
            }
            set
            {
                masterKey = value;
                MasterKeyPassword = StringUtils.IsNullOrEmpty(value) ? null : value.FromSecureString();
            }
        }

        [XmlIgnore]
        public virtual bool SupportMasterKey => true;

        /// <summary>A master key asked each time is forgotten on log off.</summary>
        public override void Logoff(bool clearCache, bool clearAuthContext = false)
        {
            if (PromptForMasterKeyPassword)
            {
                masterKey = null;
                MasterKeyPassword = null;
                HasPromptedForMasterKey = false;
            }

            base.Logoff(clearCache, clearAuthContext);
        }

        [XmlIgnore]
        public bool HasMasterKey => !string.IsNullOrEmpty(MasterKeyPassword);
    }
}

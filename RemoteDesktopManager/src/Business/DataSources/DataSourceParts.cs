using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// User security of a data source. The data sources here have no user accounts of their
    /// own: the user is the one logged on this machine, with every right.
    /// </summary>
    public class DataSourceSecurity
    {
        private readonly BaseConnectionDataSource dataSource;

        public DataSourceSecurity(BaseConnectionDataSource dataSource)
        {
            this.dataSource = dataSource;
        }

        public virtual bool IsSupported => false;

        public virtual string CurrentLoggedUserName => Environment.UserName;

        /// <summary>The user's own overrides of entry settings, as saved (empty when none).</summary>
        public virtual string GetConnectionOverrides()
        {
            return dataSource.UserSettings.ConnectionOverrides ?? string.Empty;
        }

        public virtual void SaveUserSettings()
        {
            dataSource.SaveUserSettings(dataSource.UserSettings);
        }

        public virtual bool IsWebUISupported(SecurityManagementOpenMode mode)
        {
            return false;
        }
    }

    /// <summary>Offline copy of a data source; the data sources here are local or reached directly, so none is kept.</summary>
    public class DataSourceOffline
    {
        private readonly BaseConnectionDataSource dataSource;

        public DataSourceOffline(BaseConnectionDataSource dataSource)
        {
            this.dataSource = dataSource;
        }

        public virtual bool IsSupported => dataSource.SupportOfflineMode;

        /// <summary>True when the offline copy must be dropped whenever the entries are loaded again.</summary>
        public virtual bool ClearOfflineOnLoad => !IsSupported;

        /// <summary>Readies loaded entries for the offline copy; nothing to do without one.</summary>
        public virtual void PrepareConnections(List<Connection> connections)
        {
        }
    }

    /// <summary>Attachments of entries: files and private data kept beside the entry.</summary>
    public class DataSourceAttachment
    {
        protected readonly BaseConnectionDataSource DataSource;

        public DataSourceAttachment(BaseConnectionDataSource dataSource)
        {
            DataSource = dataSource;
        }

        public virtual bool IsSupported => DataSource is IDataSourceAttachmentStore;

        private IDataSourceAttachmentStore Store
        {
            get
            {
                if (DataSource is IDataSourceAttachmentStore store)
                {
                    return store;
                }

                throw new NotSupportedException(string.Format("The data source {0} ({1}) keeps no attachments.", DataSource.Name, DataSource.TypeName));
            }
        }

        public void SaveAttachment(AttachmentItem item, byte[] data)
        {
            data = data ?? new byte[0];
            item.Size = data.Length;
            Store.SaveAttachment(item, data);
        }

        public void SaveAttachment(AttachmentItem item, string fileName, out long size)
        {
            var data = File.ReadAllBytes(fileName);
            SaveAttachment(item, data);
            size = data.Length;
        }

        public void DeleteAttachment(AttachmentItem item)
        {
            if (item != null)
            {
                Store.DeleteAttachment(item);
            }
        }

        /// <summary>The stored bytes of the attachment; null when it is not there.</summary>
        public byte[] GetDocument(AttachmentItem item, bool useCache)
        {
            return item == null || !IsSupported ? null : Store.GetAttachmentData(item);
        }

        public AttachmentItem[] GetAttachments(Guid connectionId)
        {
            return IsSupported ? Store.GetAttachments(connectionId) : new AttachmentItem[0];
        }

        public List<AttachmentItem> GetPrivateAttachments(Connection connection, string privateSubType)
        {
            if (connection == null)
            {
                return new List<AttachmentItem>();
            }

            return GetAttachments((Guid)connection.ID).Where(a => a.IsPrivate && string.Equals(a.PrivateSubType, privateSubType ?? string.Empty, StringComparison.Ordinal)).ToList();
        }
    }

    /// <summary>Implemented by the data sources that store attachments.</summary>
    public interface IDataSourceAttachmentStore
    {
        void SaveAttachment(AttachmentItem item, byte[] data);

        void DeleteAttachment(AttachmentItem item);

        byte[] GetAttachmentData(AttachmentItem item);

        AttachmentItem[] GetAttachments(Guid connectionId);
    }

    /// <summary>Entry filters set by an administrator on the server; none here, so every entry is included.</summary>
    public class DataSourceFilters
    {
        public virtual bool HasFilters => false;

        public virtual bool Include(Connection connection)
        {
            return true;
        }
    }

    /// <summary>Handbook pages written on the server for an entry; none are kept here.</summary>
    public class DataSourceHandbook
    {
        private readonly BaseConnectionDataSource dataSource;

        public DataSourceHandbook(BaseConnectionDataSource dataSource)
        {
            this.dataSource = dataSource;
        }

        public virtual bool IsSupported => false;

        public virtual ConnectionHandbookPage[] GetHandbookPages(Connection connection)
        {
            return new ConnectionHandbookPage[0];
        }
    }

    /// <summary>Who checked an entry out and why.</summary>
    public class DataSourceCheckOutInfo
    {
        public string ConnectionID { get; set; }

        public Guid UserID { get; set; }

        public string Comment { get; set; }

        public DateTime CheckOutDate { get; set; }
    }

    /// <summary>Check-out state of entries; the data sources here have no check-out.</summary>
    public class DataSourceState
    {
        private readonly BaseConnectionDataSource dataSource;

        public DataSourceState(BaseConnectionDataSource dataSource)
        {
            this.dataSource = dataSource;
        }

        public virtual bool IsSupported => false;

        public virtual DataSourceCheckOutInfo GetCheckOut(string connectionId, bool refresh)
        {
            return null;
        }
    }

    /// <summary>A gateway a server knows of.</summary>
    public class DataSourceGatewayInfo
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public string Url { get; set; }
    }

    /// <summary>
    /// Gateway tokens are issued by the vendor's server; no data source here has one, so
    /// IsSupported is false and a token request answers with the reason.
    /// </summary>
    public class DataSourceDaldevelGateway
    {
        public virtual bool IsSupported => false;

        public virtual (DaldevelGatewayToken, string) GenerateToken(Connection connection, string jumpHostname)
        {
            return (null, "The gateway is not available here.");
        }

        public virtual (DaldevelGatewayToken, string) GenerateToken(Connection connection, Guid gatewayId, string jumpHostname)
        {
            return (null, "The gateway is not available here.");
        }

        public virtual DataSourceGatewayInfo GetGateway(Guid gatewayId)
        {
            return null;
        }
    }

    /// <summary>
    /// The entries here keep their password history inside the entry, so the password history
    /// and the entry history are one and the same.
    /// </summary>
    public class DataSourcePasswordHistory
    {
        public virtual bool ArePasswordAndEntryHistoriesLinked => true;
    }

    /// <summary>
    /// Creates or upgrades what a data source stores its entries in; a data source with nothing
    /// to create answers that no upgrade is needed.
    /// </summary>
    public class DataSourceUpgrader
    {
        private readonly BaseConnectionDataSource dataSource;

        public DataSourceUpgrader(BaseConnectionDataSource dataSource)
        {
            this.dataSource = dataSource;
        }

        public bool IsUpgradeRequired => dataSource is IUpgradableDataSource upgradable && upgradable.IsUpgradeRequired();

        /// <summary>True when the store is up to date afterwards.</summary>
        public bool Upgrade(bool silent)
        {
            if (dataSource is IUpgradableDataSource upgradable)
            {
                return upgradable.Upgrade();
            }

            return true;
        }
    }

    /// <summary>Implemented by the data sources whose store has a schema of its own.</summary>
    public interface IUpgradableDataSource
    {
        bool IsUpgradeRequired();

        bool Upgrade();
    }
}

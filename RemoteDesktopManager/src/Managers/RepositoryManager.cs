using System;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Repositories (vaults) of the selected data source. The data sources here hold one
    /// repository, the default one: entries with no repository of their own belong to it.
    /// </summary>
    public static class RepositoryManager
    {
        /// <summary>The default repository; entries that name no repository are in it.</summary>
        public static readonly Guid GlobalRepositoryID = Guid.Empty;

        /// <summary>Stands for "no repository selected": nothing is loaded while it is current.</summary>
        public static readonly Guid NoneRepositoryID = new Guid("5a7e6d3c-0b1f-4c8e-9d2a-3f6b8c1e4a70");

        public static event EventHandler RepositoryChanged;

        /// <summary>The user chose to stay offline after an error with this repository.</summary>
        public static bool KeepOfflineMode { get; set; }

        /// <summary>The repository of the selected data source, as text.</summary>
        public static string RepositoryID
        {
            get
            {
                var id = ConnectionManager.DataSource?.RepositoryID as string;
                return string.IsNullOrEmpty(id) ? GlobalRepositoryID.ToString() : id;
            }
        }

        public static bool IsNoneRepositoryCurrent => Guid.TryParse(RepositoryID, out Guid id) && id == NoneRepositoryID;

        public static RepositoryEntity[] Repositories
        {
            get
            {
                var dataSource = ConnectionManager.DataSource;
                if (dataSource == null)
                    return new RepositoryEntity[0];

                return new[] { CreateDefaultRepository(dataSource) };
            }
        }

        public static RepositoryEntity Repository
        {
            get
            {
                var current = Guid.TryParse(RepositoryID, out Guid id) ? id : GlobalRepositoryID;
                return Repositories.FirstOrDefault(r => r.ID == current);
            }
        }

        public static bool HasAccessToRepository(string repositoryID)
        {
            if (string.IsNullOrEmpty(repositoryID))
                return true;

            return Guid.TryParse(repositoryID, out Guid id) && Repositories.Any(r => r.ID == id);
        }

        public static bool IsCurrentRepository(string dataSourceID, string repositoryID)
        {
            if (!string.Equals(dataSourceID, ConnectionManager.DataSourceID, StringComparison.OrdinalIgnoreCase))
                return false;

            var wanted = string.IsNullOrEmpty(repositoryID) ? GlobalRepositoryID.ToString() : repositoryID;
            return string.Equals(wanted, RepositoryID, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Makes the repository the selected data source's current one and loads its entries.</summary>
        public static void ChangeRepository(Guid repositoryID)
        {
            var dataSource = ConnectionManager.DataSource;
            if (dataSource == null || string.Equals(RepositoryID, repositoryID.ToString(), StringComparison.OrdinalIgnoreCase))
                return;

            dataSource.RepositoryID = repositoryID.ToString();
            dataSource.Engine.RepositoryID = repositoryID.ToString();
            ConnectionManager.ResetCache(dataSource);
            InvokeRepositoryChanged(null);
            ConnectionManager.RefreshConnections(dataSource.Engine);
        }

        public static void InvokeRepositoryChanged(object sender)
        {
            RepositoryChanged?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// The root entry held in memory must be the current repository's: a root of another
        /// repository is dropped, so that the right one is made or loaded.
        /// </summary>
        public static void CheckRootMasterPassword(BaseConnectionDataSource dataSource)
        {
            var engine = dataSource?.Engine;
            var root = engine?.RootConnection;
            if (root == null)
                return;

            string rootRepository = root.RepositoryID;
            if (!string.IsNullOrEmpty(rootRepository) && !string.Equals(rootRepository, engine.RepositoryID, StringComparison.OrdinalIgnoreCase))
                engine.RootConnection = null;
        }

        private static RepositoryEntity CreateDefaultRepository(BaseConnectionDataSource dataSource)
        {
            var repository = new RepositoryEntity();
            repository.ID = GlobalRepositoryID;
            repository.Name = dataSource.Name;
            repository.Description = dataSource.Name;
            repository.IsAllowedOffline = dataSource.SupportOfflineMode;
            return repository;
        }
    }
}

/*
 * Data source settings for hub vaults. MustResolveSensitiveProperties is always true, and the
 * get-only members keep their defaults. HubClientUtils sets RepositoryID on its shared instance
 * before converting connections.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.Hub.Core.Entities
{
    public class HubBusinessDataSourceService : IBusinessDataSourceService
    {
        public Guid? DataSourceID { get; }

        public DataSourceSettings DataSourceSettings { get; }

        public bool IsOffline { get; }

        public bool MustResolveSensitiveProperties => true;

        public string PrivateRepositoryID { get; set; }

        public string RepositoryID { get; set; }

        public bool SupportRemoteTRPRecording { get; }

        public bool SupportRepositories { get; set; }

        public TimeZoneInfo TimeZone { get; set; }
    }
}

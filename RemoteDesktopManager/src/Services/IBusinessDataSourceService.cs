using System;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the business entities ask of the data source they belong to (implemented by the Hub
    /// data source's service).
    /// </summary>
    public interface IBusinessDataSourceService
    {
        Guid? DataSourceID { get; }
        DataSourceSettings DataSourceSettings { get; }
        bool IsOffline { get; }
        bool MustResolveSensitiveProperties { get; }
        string PrivateRepositoryID { get; set; }
        string RepositoryID { get; set; }
        bool SupportRemoteTRPRecording { get; }
        bool SupportRepositories { get; set; }
        TimeZoneInfo TimeZone { get; set; }
    }
}

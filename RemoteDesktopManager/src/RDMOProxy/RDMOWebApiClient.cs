using System;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>Client of the vendor's online service.</summary>
    public interface IRDMOClient
    {
        string Email { get; }

        bool UserCanceled { get; set; }

        RDMOLoginEntity Login(string userName, string password, bool forcePrompt, string source, string applicationPassword);

        RDMODriveDataSourceInfo[] GetDriveDataSources();

        void ResetWebClient();
    }

    /// <summary>A data source kept on the online drive.</summary>
    public class RDMODriveDataSourceInfo
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// The client of the vendor's online service. The service exists nowhere here: signing in
    /// tells the user so and ends as cancelled; nothing is ever sent.
    /// </summary>
    public class RDMOWebApiClient : IRDMOClient
    {
        private readonly ICloudDataSource dataSource;

        public RDMOWebApiClient(ICloudDataSource dataSource)
        {
            this.dataSource = dataSource;
        }

        public string InitialUserName { get; set; }

        /// <summary>Known only after a sign-in, so never here.</summary>
        public string Email => null;

        public bool UserCanceled { get; set; }

        public RDMOLoginEntity Login(string userName, string password, bool forcePrompt, string source, string applicationPassword)
        {
            UIService.ShowErrorMessage(string.Format("The online service{0} is not available here.", string.IsNullOrEmpty(dataSource?.Server) ? string.Empty : " (" + dataSource.Server + ")"));
            UserCanceled = true;
            return new RDMOLoginEntity { Result = RDMOLoginResult.UserCanceled };
        }

        public RDMODriveDataSourceInfo[] GetDriveDataSources()
        {
            return Array.Empty<RDMODriveDataSourceInfo>();
        }

        public void ResetWebClient()
        {
            UserCanceled = false;
        }
    }
}

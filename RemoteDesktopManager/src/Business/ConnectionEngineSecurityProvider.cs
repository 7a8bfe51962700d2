using System;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Sets up who the engine works for. Here there is one user, the one logged on the data source
    /// (or on this machine), and that user is administrator.
    /// </summary>
    public class ConnectionEngineSecurityProvider
    {
        public ConnectionEngineSecurityProvider(ConnectionEngine engine)
        {
            this.engine = engine;
        }

        public BaseConnectionDataSource DataSource => engine.DataSource;

        public bool Initialize()
        {
            if (DataSource == null)
                return false;

            string userName = null;
            if (DataSource.Security != null && DataSource.Security.IsSupported)
                userName = DataSource.Security.CurrentLoggedUserName;

            if (string.IsNullOrEmpty(userName))
                userName = Environment.UserName;

            if (engine.User == null || !string.Equals(engine.User.Name, userName, StringComparison.OrdinalIgnoreCase))
                engine.User = new UserInfo(userName, true);

            return true;
        }

        private readonly ConnectionEngine engine;
    }
}

using System.IO;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The offline side of an engine: the user the offline copy belongs to, and whether a copy exists.</summary>
    public class OfflineEngine
    {
        public OfflineEngine(ConnectionEngine engine)
        {
            this.engine = engine;
        }

        public string OfflineUserName { get; set; }

        /// <summary>The user the offline copy is for: the engine's user (no other is kept here).</summary>
        public UserInfo User => engine.User;

        /// <summary>An offline copy of the data source's entries exists on this machine.</summary>
        public bool HasSessions
        {
            get
            {
                var fileName = engine.DataSource == null ? null : (string)OfflineManager.OfflineFileName(engine.DataSource);
                return !string.IsNullOrEmpty(fileName) && File.Exists(fileName);
            }
        }

        private readonly ConnectionEngine engine;
    }
}

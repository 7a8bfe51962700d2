using System.Linq;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>Counts over what an engine holds: every item, and the entries that are not folders.</summary>
    public class ConnectionEngineStats
    {
        public ConnectionEngineStats(ConnectionEngine engine)
        {
            this.engine = engine;
        }

        public int ItemCount => engine.InternalConnectionList.Count;

        public int EntryCount => engine.InternalConnectionList.ToArray().Count(c => c.ConnectionType != ConnectionType.Group);

        private readonly ConnectionEngine engine;
    }
}

using System;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    /// <summary>
    /// A session with no process of its own whose end is reported by the connector (through
    /// MarkClosed, or by the check it gives).
    /// </summary>
    public class CustomConnectionResult : ConnectionResult
    {
        public CustomConnectionResult(ConnectionType connectionType, Connection connection, OpenConnectionMode mode, Func<bool> isClosed = null)
            : base(connectionType, connection, mode, null)
        {
            this.isClosed = isClosed;
        }

        public override bool IsClosed
        {
            get { return base.IsClosed || (isClosed != null && isClosed()); }
        }

        private readonly Func<bool> isClosed;
    }
}

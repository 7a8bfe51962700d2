using System;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    /// <summary>
    /// A session opened from inside a jump host's session; it lives as long as the jump host's
    /// session does.
    /// </summary>
    public class JumpedConnectionResult : ConnectionResult
    {
        public JumpedConnectionResult(Guid id, ConnectionType connectionType, Connection connection, OpenConnectionMode mode, ConnectionResult jumpHostResult)
            : base(connectionType, connection, mode, null)
        {
            ID = id;
            JumpHostResult = jumpHostResult;
        }

        public ConnectionResult JumpHostResult { get; }

        public override bool IsClosed
        {
            get { return base.IsClosed || JumpHostResult == null || JumpHostResult.IsClosed; }
        }
    }
}

/*
 * Exposes status processing through IConnectionStatusUIService by forwarding to the static
 * ConnectionStatusUIManager. It keeps no state, and automaticCheckOutPossible defaults to true.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class ConnectionStatusUIService: IConnectionStatusUIService
    {
        public string ServiceName => "ConnectionStatusUIService";

        public bool ProcessStatus(Connection connection, bool automaticCheckOutPossible = true)
        {
            return ConnectionStatusUIManager.ProcessStatus(connection, automaticCheckOutPossible);
        }
    }
}

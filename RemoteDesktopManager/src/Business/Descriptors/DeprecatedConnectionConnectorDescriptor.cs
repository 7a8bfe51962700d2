using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Opens nothing: the type it is paired with is retired.
    /// </summary>
    public class DeprecatedConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new DeprecatedConnector(this);
        }
    }
}

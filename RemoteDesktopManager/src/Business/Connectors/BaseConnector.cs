using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// Opens one entry. ConnectionManager.OpenConnection applies the open mode, then calls Connect;
    /// a null result means nothing was opened.
    /// </summary>
    public abstract class BaseConnector
    {
        protected BaseConnector(ConnectionConnectorDescriptor connectorDescriptor)
        {
            ConnectorDescriptor = connectorDescriptor;
        }

        public ConnectionConnectorDescriptor ConnectorDescriptor { get; }

        public ConnectionTypeDescriptor Descriptor => ConnectorDescriptor.Descriptor;

        /// <summary>
        /// An explicit embedded or external mode overrides what the entry stores.
        /// </summary>
        public virtual void ApplyOpenConnectionMode(Connection connection, OpenConnectionMode mode)
        {
            if (mode == OpenConnectionMode.External && Descriptor.SupportExternal)
            {
                connection.OpenEmbedded = false;
            }
            else if ((mode == OpenConnectionMode.Embedded || mode == OpenConnectionMode.OpenInTab) && Descriptor.SupportEmbedded)
            {
                connection.OpenEmbedded = true;
            }
        }

        public abstract ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window);

        protected ConnectionResult CreateResult(Connection connection, OpenConnectionMode mode, Process process = null)
        {
            return new ConnectionResult(connection.ConnectionType, connection, mode, process);
        }
    }
}

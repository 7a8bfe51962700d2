/*
 * Opens a web entry by handing the URL its descriptor builds, with the entry's chosen browser
 * application and the open mode, to WebBrowserService, and returns whatever result that gives.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// Web types: the URL the descriptor builds goes to the system browser (xdg-open).
    /// </summary>
    public class WebConnector : BaseConnector
    {
        public WebConnector(ConnectionConnectorDescriptor connectorDescriptor) : base(connectorDescriptor)
        {
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window)
        {
            string url = Descriptor.GetUrl(connection);
            // A null or empty URL stops here with an error naming the connection kind, and null is
            // returned.
            if (string.IsNullOrEmpty(url))
            {
                UIService.ShowErrorMessage(MsgResources.UnableToOpenTheUrl + Descriptor.Name);
                return null;
            }

            return new WebBrowserService().OpenBrowser(connection, null, url, connection.WebBrowserApplication, mode);
        }
    }
}

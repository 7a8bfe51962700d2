using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// A session type a session add-on brings: the add-on's ID is its sub type, its name and
    /// images are the add-on's.
    /// </summary>
    public class AddOnConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public AddOnConnectionTypeDescriptor(ISessionAddOn sessionAddOn)
        {
            SessionAddOn = sessionAddOn;
        }

        public override ConnectionType ConnectionType => ConnectionType.AddOn;

        public override string Name => SessionAddOn.Name;

        public ISessionAddOn SessionAddOn { get; private set; }

        public override string SubType => SessionAddOn.AddOnID.ToString();

        public override bool SupportEmbedded => SessionAddOn.SupportEmbedded;

        public override bool SupportExternal => SessionAddOn.SupportExternal;

        public override string TypeID => "AddOn" + SubType;
    }

    /// <summary>
    /// Opening an add-on session starts the add-on's own program; an add-on that starts none
    /// cannot open here, where nothing is embedded.
    /// </summary>
    public class AddOnConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode) => new AddOnConnector(this);

        private sealed class AddOnConnector : BaseConnector
        {
            public AddOnConnector(ConnectionConnectorDescriptor connectorDescriptor) : base(connectorDescriptor)
            {
            }

            public override ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window)
            {
                var descriptor = (AddOnConnectionTypeDescriptor)Descriptor;
                System.Diagnostics.Process process = descriptor.SessionAddOn.ConnectExternal(descriptor.GetParameter(connection));

                if (process == null)
                {
                    UIService.ShowErrorMessage(string.Format("{0} is not available here.", descriptor.Name));
                    return null;
                }

                return CreateResult(connection, mode, process);
            }
        }
    }
}

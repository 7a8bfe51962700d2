using System;
using System.Collections.Generic;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Business.VPNOpeners;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors
{
    /// <summary>
    /// What every VPN kind shares: its application and sub type, name and image, whether it takes
    /// credentials and a dynamic port, and its opener, which knows what is open.
    /// </summary>
    public abstract class VPNTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor
    {
        private readonly string name;
        private readonly string svgName;
        private readonly Dictionary<Guid, int> dynamicPorts = new Dictionary<Guid, int>();
        private VPNOpener opener;

        protected VPNTypeDescriptor(VPNApplication application, string applicationSubType, string name, string svgName)
        {
            Application = application;
            ApplicationSubType = applicationSubType ?? string.Empty;
            this.name = name;
            this.svgName = svgName;
        }

        public VPNApplication Application { get; private set; }

        public string ApplicationSubType { get; private set; }

        public Image LargeImage => ImageResources.GetSvgLargeImage(SvgName, ImagePaletteType);

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.VPN;

        public override string SubType => ApplicationSubType;

        public override string Name => name;

        public Image SmallImage => ImageResources.GetSvgSmallImage(SvgName, ImagePaletteType);

        public virtual bool SupportCredentials => false;

        /// <summary>
        /// Kinds that forward a local port to the session can move it to a port chosen at open.
        /// </summary>
        public virtual bool SupportDynamicPort => false;

        public override string SvgName => svgName;

        public override string TypeID => "VPN" + Application.ToString() + ApplicationSubType;

        public VPNOpener CreateOpener()
        {
            opener = NewOpener();
            return opener;
        }

        public OpenedConnection[] GetOpenedConnections()
        {
            return opener == null ? new OpenedConnection[0] : opener.OpenedConnections;
        }

        public bool IsOpened(Connection connection)
        {
            return opener != null && opener.IsOpened(connection);
        }

        /// <summary>
        /// The dynamic port chosen for an entry at its last open, -1 for none.
        /// </summary>
        public int GetDynamicPort(Connection connection)
        {
            lock (dynamicPorts)
            {
                int port;
                if (connection == null || !dynamicPorts.TryGetValue((Guid)connection.ID, out port))
                {
                    return -1;
                }

                return port;
            }
        }

        /// <summary>
        /// Remembers the port chosen for the entry at this open; the session's own port is set by
        /// its connection type.
        /// </summary>
        public void SetDynamicPort(Connection connection, int port)
        {
            lock (dynamicPorts)
            {
                dynamicPorts[(Guid)connection.ID] = port;
            }
        }

        protected abstract VPNOpener NewOpener();
    }
}

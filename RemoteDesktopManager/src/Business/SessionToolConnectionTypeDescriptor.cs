using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum SessionToolConnectionType
    {
        MacroScript,
        Ping,
        PortScan,
        WakeOnLan
    }

    /// <summary>
    /// A session tool kind (run against the host of an open session): its type and sub type,
    /// name and image, whether it is shown by default and whether it takes a quick script.
    /// </summary>
    public class SessionToolConnectionTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor
    {
        private readonly string name;
        private readonly string svgName;

        public SessionToolConnectionTypeDescriptor(SessionToolConnectionType connectionType, string name, string svgName, bool supportQuickScript)
        {
            ConnectionType = connectionType;
            this.name = name;
            this.svgName = svgName;
            SupportQuickScript = supportQuickScript;
        }

        public SessionToolConnectionType ConnectionType { get; private set; }

        public OptionSessionToolVisibility DefaultVisibility => OptionSessionToolVisibility.Visible;

        public Image LargeImage => ImageResources.GetSvgLargeImage(SvgName, ImagePaletteType);

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.MacroScript;

        public override string Name => name;

        public Image SmallImage => ImageResources.GetSvgSmallImage(SvgName, ImagePaletteType);

        public bool SupportQuickScript { get; private set; }

        public override string SvgName => svgName;

        public override string TypeID => SessionToolTypeManager.GetTypeID(ConnectionType, SubType);
    }
}

using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RemoteDesktopManagerDescriptor : ApplicationDescriptor
    {
        private const string Site = "https://vendor.example";

        public override ApplicationType ApplicationType => ApplicationType.RemoteDesktopManager;

        public override string ApplicationName => "Remote Desktop Manager";

        public override Image ApplicationLarge => ImageResources.GetSvgLargeImage("RemoteDesktopManager", ImagePaletteType.Application);

        public override string Product => "RemoteDesktopManager";

        public override string ExecutableName => "RemoteDesktopManager";

        public override string OptionBaseFileName => "RemoteDesktopManager";

        public override string TrackingCode => "rdm-linux";

        public override string WebSiteBuy => Site + "/pricing";

        public override string UpdateFeedUrl => Site + "/productInfo.htm";

        public override string UpdateProgramVersion => "RDMLinux{0}.Version=";

        public override string ChangeHistoryUpdateUrl => Site + "/remote-desktop-manager/linux/release-notes";

        public override string ChangeHistoryUpdateBetaUrl => Site + "/remote-desktop-manager/linux/release-notes/beta";
    }
}

/*
 * Describes the application to the shared ApplicationDescriptor base. It supplies fixed names for
 * the product, the executable and the option files, the large application image, and web addresses
 * that are all built on one site constant. Only the update feed can be redirected at run time.
 */
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RemoteDesktopManagerDescriptor : ApplicationDescriptor
    {
        /// <summary>
        /// Public, so other code can read or set the same variable name.
        /// </summary>
        public const string UpdateFeedUrlVariable = "RDM_UPDATE_FEED_URL";

        /// <summary>
        /// Every address below is built on this base, so changing it moves the purchase, feed and
        /// release-note addresses together.
        /// </summary>
        private const string Site = "https://vendor.example";

        public override ApplicationType ApplicationType => ApplicationType.RemoteDesktopManager;

        public override string ApplicationName => "Remote Desktop Manager";

        /// <summary>
        /// Fetched from ImageResources on each read; nothing is cached here.
        /// </summary>
        public override Image ApplicationLarge => ImageResources.GetSvgLargeImage("RemoteDesktopManager", ImagePaletteType.Application);

        public override string Product => "RemoteDesktopManager";

        public override string ExecutableName => "RemoteDesktopManager";

        public override string OptionBaseFileName => "RemoteDesktopManager";

        public override string TrackingCode => "rdm-linux";

        public override string WebSiteBuy => Site + "/pricing";

        /// <summary>
        /// The update feed: the address the setting RDM_UPDATE_FEED_URL (environment) names, else
        /// the vendor's feed.
        /// </summary>
        public override string UpdateFeedUrl => string.IsNullOrWhiteSpace(System.Environment.GetEnvironmentVariable(UpdateFeedUrlVariable)) ? Site + "/productInfo.htm" : System.Environment.GetEnvironmentVariable(UpdateFeedUrlVariable).Trim();

        /// <summary>
        /// A format pattern with one placeholder, {0}, which callers fill with string.Format before
        /// use.
        /// </summary>
        public override string UpdateProgramVersion => "RDMLinux{0}.Version=";

        public override string ChangeHistoryUpdateUrl => Site + "/remote-desktop-manager/linux/release-notes";

        /// <summary>
        /// The same path as ChangeHistoryUpdateUrl with /beta added.
        /// </summary>
        public override string ChangeHistoryUpdateBetaUrl => Site + "/remote-desktop-manager/linux/release-notes/beta";
    }
}

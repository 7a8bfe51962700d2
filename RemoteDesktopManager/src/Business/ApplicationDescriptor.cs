using Daldevel.Drawing;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What identifies the running program: its names, product, files and the addresses it uses
    /// for updates, change history and purchase.
    /// </summary>
    public abstract class ApplicationDescriptor
    {
        public abstract ApplicationType ApplicationType { get; }

        public abstract string ApplicationName { get; }

        public abstract Image ApplicationLarge { get; }

        public abstract string Product { get; }

        public abstract string ExecutableName { get; }

        /// <summary>
        /// The base of the option file names, also the program's D-Bus name.
        /// </summary>
        public abstract string OptionBaseFileName { get; }

        public abstract string TrackingCode { get; }

        public abstract string WebSiteBuy { get; }

        public abstract string UpdateFeedUrl { get; }

        /// <summary>
        /// The update feed's key for this program; {0} receives the distribution ("Web").
        /// </summary>
        public abstract string UpdateProgramVersion { get; }

        public abstract string ChangeHistoryUpdateUrl { get; }

        public abstract string ChangeHistoryUpdateBetaUrl { get; }
    }
}

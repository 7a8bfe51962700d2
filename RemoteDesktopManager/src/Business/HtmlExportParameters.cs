using System.Security;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// How an entry overview page is written.
    /// </summary>
    public class HtmlExportParameters
    {
        /// <summary>Passwords may be written without encryption (the page goes in a protected zip).</summary>
        public bool AllowUnencryptedPassword { get; set; }

        /// <summary>CSS and font are written inside the page instead of beside it.</summary>
        public bool EmbedAsset { get; set; }

        public bool IncludeConnectionPassword { get; set; }

        public bool IsIncludeCreationMetadata { get; set; }

        /// <summary>
        /// Internal: the page is shown inside the application, secrets are not protected; null:
        /// an export for outside.
        /// </summary>
        public HtmlExportMode? Mode { get; set; }

        /// <summary>With a password, protected values are encrypted and the page asks for it.</summary>
        public SecureString Password { get; set; }

        /// <summary>The check-out and lock state of the entry is shown as a notice.</summary>
        public bool ShowState { get; set; }
    }
}

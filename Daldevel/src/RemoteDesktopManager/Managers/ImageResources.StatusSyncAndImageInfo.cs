/*
 * Maps status, sync and preferences icons to images built from SVG glyph names, most of them
 * paired with a palette color, and defines two helper types for that. SvgImageSource holds a glyph
 * name and a size, plus either a palette type or an explicit color. It looks up the palette color
 * only when Color is first read. The static properties keep no state of their own: each read calls
 * a size-specific lookup, and several simply forward to another property so they share one
 * definition. ImageInfo looks up a named image for each size on first use and falls back to a
 * NoImage placeholder, with one flag per size limiting that fallback to a single attempt.
 */
using System.Collections.Generic;
using Daldevel.Drawing;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Describes one SVG-based image request: which glyph to draw, at what original size, and in
    /// which color. The color comes either from a palette entry or from an explicit value.
    /// </summary>
    public class SvgImageSource
    {
        /// <summary>
        /// Leaves the color field unset, so the Color getter fills it from this palette type on
        /// first read.
        /// </summary>
        public SvgImageSource(string svgName, ImagePaletteType imagePaletteType, int originalSize) {
            this.SvgName = svgName;
            this.ImagePaletteType = imagePaletteType;
            this.OriginalSize = originalSize;
        }

        /// <summary>
        /// Sets the palette type to None so the instance is marked as driven by an explicit color
        /// rather than by a palette entry.
        /// </summary>
        public SvgImageSource(string svgName, Color color, int originalSize)
        {
            this.SvgName = svgName;
            this.Color = color;
            this.ImagePaletteType = ImagePaletteType.None;
            this.OriginalSize = originalSize;
        }

        public Color Color
        {
            get {
                // The color is fetched lazily and then stored. For the palette constructor, the
                // first read calls GetPaletteColorAsColor once and later reads reuse the result. A
                // non-null explicit color skips the lookup entirely. If the explicit constructor
                // was given null, the getter falls back to the palette lookup for None.
                if (this.color == null) {
                    this.color = ImagePaletteManager.GetPaletteColorAsColor(this.ImagePaletteType);
                }
                return this.color; }
            private set { this.color = value; }
        }
        public ImagePaletteType ImagePaletteType { get; private set; }
        public int OriginalSize { get; private set; }
        public string SvgName { get; private set; }
        private Color color;
    }

    public static partial class ImageResources
    {
        /// <summary>
        /// The "Status" glyph is reused for several states, told apart only by palette: Gray is
        /// disabled, Red is expired, Orange is locked, Violet is other and Blue is warning. Giving
        /// two of these the same palette would make those states look identical.
        /// </summary>
        public static Image StatusDisabledLarge { get { return ImageResources.GetSvgLargeImage("Status", ImagePaletteType.Gray); } }
        public static Image StatusDisabledSmall { get { return ImageResources.GetSvgSmallImage("Status", ImagePaletteType.Gray); } }
        public static Image StatusEmbeddedSmall { get { return ImageResources.GetSvgSmallImage("Embedded", ImagePaletteType.BlueDark); } }

        public static Image StatusExpiredLarge { get { return ImageResources.GetSvgLargeImage("Status", ImagePaletteType.Red); } }
        public static Image StatusExpiredSmall { get { return ImageResources.GetSvgSmallImage("Status", ImagePaletteType.Red); } }
        public static Image StatusExternalSmall { get { return ImageResources.GetSvgSmallImage("External", ImagePaletteType.BlueDark); } }
        /// <summary>
        /// Failure has no glyph of its own here. It forwards to the error images, as SyncReject and
        /// StatusVMToolsNotReadySmall also do.
        /// </summary>
        public static Image StatusFailLarge { get { return ImageResources.ErrorLarge; } }
        public static Image StatusFailSmall { get { return ImageResources.ErrorSmall; } }

        /// <summary>
        /// An alias, so changing StatusSuccess also changes the installed icons and the SyncAccept
        /// icons that forward to it.
        /// </summary>
        public static Image StatusInstalledLarge { get { return ImageResources.StatusSuccessLarge; } }
        public static Image StatusInstalledSmall { get { return ImageResources.StatusSuccessSmall; } }
        public static Image StatusIsOfflineLarge { get { return ImageResources.GetSvgLargeImage("Web", ImagePaletteType.Orange); } }
        public static Image StatusIsOfflineSmall { get { return ImageResources.GetSvgSmallImage("Web", ImagePaletteType.Orange); } }
        public static Image StatusIsOnlineLarge { get { return ImageResources.GetSvgLargeImage("Web", ImagePaletteType.Green); } }
        public static Image StatusIsOnlineSmall { get { return ImageResources.GetSvgSmallImage("Web", ImagePaletteType.Green); } }
        public static Image StatusLockedLarge { get { return ImageResources.GetSvgLargeImage("Status", ImagePaletteType.Orange); } }
        public static Image StatusLockedSmall { get { return ImageResources.GetSvgSmallImage("Status", ImagePaletteType.Orange); } }

        /// <summary>
        /// The "Information" glyph is Red for missing, and therefore for unknown through the alias
        /// below, but uses the Section palette for the plain informational icon.
        /// </summary>
        public static Image StatusMissingLarge { get { return ImageResources.GetSvgLargeImage("Information", ImagePaletteType.Red); } }
        public static Image StatusInformationSmall { get { return ImageResources.GetSvgSmallImage("Information", ImagePaletteType.Section); } }
        public static Image StatusMissingSmall { get { return ImageResources.GetSvgSmallImage("Information", ImagePaletteType.Red); } }
        /// <summary>
        /// The "Flag" glyph is Blue for a new label and Green for an update label.
        /// </summary>
        public static Image StatusNewLabelLarge { get { return ImageResources.GetSvgLargeImage("Flag", ImagePaletteType.Blue); } }
        public static Image StatusNewLabelSmall { get { return ImageResources.GetSvgSmallImage("Flag", ImagePaletteType.Blue); } }
        public static Image StatusNotificationSmall { get { return ImageResources.GetSvgSmallImage("Notification", ImagePaletteType.Red); } }
        public static Image StatusDebugSmall { get { return ImageResources.GetSvgSmallImage("Debug", ImagePaletteType.Orange); } }

        public static Image StatusOtherLarge { get { return ImageResources.GetSvgLargeImage("Status", ImagePaletteType.Violet); } }
        public static Image StatusOtherSmall { get { return ImageResources.GetSvgSmallImage("Status", ImagePaletteType.Violet); } }
        public static Image StatusOutOfDateSmall { get { return ImageResources.GetSvgSmallImage("OutOfDate", ImagePaletteType.Orange); } }
        public static Image StatusPausedLarge { get { return ImageResources.GetSvgLargeImage("Pause", ImagePaletteType.Gray); } }
        public static Image StatusPausedSmall { get { return ImageResources.GetSvgSmallImage("Pause", ImagePaletteType.Gray); } }
        public static Image StatusSuccessLarge { get { return ImageResources.GetSvgLargeImage("Success", ImagePaletteType.Green); } }

        public static Image StatusSuccessSmall { get { return ImageResources.GetSvgSmallImage("Success", ImagePaletteType.Green); } }
        public static Image StatusLockSmall { get { return ImageResources.GetSvgSmallImage("Lock", ImagePaletteType.Green); } }

        /// <summary>
        /// Forwards to the missing icons, so unknown and missing states always render the same.
        /// </summary>
        public static Image StatusUnknownLarge { get { return ImageResources.StatusMissingLarge; } }
        public static Image StatusUnknownSmall { get { return ImageResources.StatusMissingSmall; } }
        public static Image StatusUpdateLabelLarge { get { return ImageResources.GetSvgLargeImage("Flag", ImagePaletteType.Green); } }
        public static Image StatusUpdateLabelSmall { get { return ImageResources.GetSvgSmallImage("Flag", ImagePaletteType.Green); } }
        /// <summary>
        /// One "VirtualMachineHost" glyph in the Section palette serves both the host and the
        /// virtual machine properties.
        /// </summary>
        public static Image StatusVirtualMachineHostSmall { get { return ImageResources.GetSvgSmallImage("VirtualMachineHost", ImagePaletteType.Section); } }
        public static Image StatusVirtualMachineLarge { get { return ImageResources.GetSvgLargeImage("VirtualMachineHost", ImagePaletteType.Section); } }
        public static Image StatusVirtualMachineSmall { get { return ImageResources.GetSvgSmallImage("VirtualMachineHost", ImagePaletteType.Section); } }
        public static Image StatusVMToolsNotReadySmall { get { return ImageResources.ErrorSmall; } }
        public static Image StatusVMToolsOutOfDateSmall { get { return ImageResources.GetSvgSmallImage("Warning", ImagePaletteType.Orange); } }
        public static Image StatusVMToolsReadySmall { get { return ImageResources.GetSvgSmallImage("Focus", ImagePaletteType.Green); } }
        /// <summary>
        /// The VMware and Xen running and paused icons reuse the same glyph names and palette, so a
        /// platform's state looks the same whichever hypervisor reports it.
        /// </summary>
        public static Image StatusVMwarePoweredOnSmall { get { return ImageResources.GetSvgSmallImage("VirtualMachineRunning", ImagePaletteType.Section); } }
        public static Image StatusVMwareStuckSmall { get { return ImageResources.GetSvgSmallImage("VirtualMachineStuck", ImagePaletteType.Section); } }
        public static Image StatusVMwareSuspendedSmall { get { return ImageResources.GetSvgSmallImage("VirtualMachinePaused", ImagePaletteType.Section); } }
        public static Image StatusVMwareVirtualMachineSmall { get { return ImageResources.GetSvgSmallImage("Workstation", ImagePaletteType.Section); } }
        public static Image StatusWarningLarge { get { return ImageResources.GetSvgLargeImage("Status", ImagePaletteType.Blue); } }
        public static Image StatusWarningSmall { get { return ImageResources.GetSvgSmallImage("Status", ImagePaletteType.Blue); } }
        public static Image StatusXenPausedSmall { get { return ImageResources.GetSvgSmallImage("VirtualMachinePaused", ImagePaletteType.Section); } }
        public static Image StatusXenRunningSmall { get { return ImageResources.GetSvgSmallImage("VirtualMachineRunning", ImagePaletteType.Section); } }
        public static Image StatusXenStoppedSmall { get { return ImageResources.GetSvgSmallImage("VirtualMachineStopped", ImagePaletteType.Section); } }
        public static Image StatusXenUnknownSmall { get { return ImageResources.StatusMissingSmall; } }
        /// <summary>
        /// The sync accept, conflict and reject icons forward to the success, warning and error
        /// icons rather than having their own glyphs.
        /// </summary>
        public static Image SyncAcceptSmall { get { return ImageResources.StatusSuccessSmall; } }
        public static Image SyncConflictSmall { get { return ImageResources.WarningSmall; } }
        public static Image SyncConflictLarge { get { return ImageResources.WarningLarge; } }
        public static Image SyncRejectLarge { get { return ImageResources.ErrorLarge; } }
        public static Image SyncAcceptLarge { get { return ImageResources.StatusSuccessLarge; } }
        /// <summary>
        /// Ec2 and general sync share one pair of helpers, so both show the same "SessionSync"
        /// image.
        /// </summary>
        public static Image SyncEc2Large { get { return ImageResources.GetSvgSyncImageLarge(); } }

        public static Image SyncEc2Small { get { return ImageResources.GetSvgSyncImageSmall(); } }
        public static Image SyncRejectSmall { get { return ImageResources.ErrorSmall; } }
        public static Image SyncSyncLarge { get { return ImageResources.GetSvgSyncImageLarge(); } }
        public static Image SyncSyncSmall { get { return ImageResources.GetSvgSyncImageSmall(); } }

        /// <summary>
        /// Passes null as the second argument, whereas ImageInfo passes itself when requesting its
        /// placeholder. No palette is chosen here.
        /// </summary>
        private static Image GetSvgSyncImageLarge()
        {
            return ImageResources.GetLargeImage("SessionSync", null);
        }

        private static Image GetSvgSyncImageSmall()
        {
            return ImageResources.GetSmallImage("SessionSync", null);
        }

        /// <summary>
        /// Each preferences icon is requested by its bare resource name at large size only. The
        /// account entry uses the "PreferencesUser" name.
        /// </summary>
        public static Image PreferencesDaldevelAccountLarge { get { return ImageResources.GetLargeImage("PreferencesUser", null); } }
        public static Image PreferencesExtensionManagerLarge { get { return ImageResources.GetLargeImage("PreferencesExtensionManager", null); } }
        public static Image PreferencesGeneralSettingsLarge { get { return ImageResources.GetLargeImage("PreferencesGeneralSettings", null); } }
        public static Image PreferencesRootLarge { get { return ImageResources.GetLargeImage("PreferencesRoot", null); } }
        public static Image PreferencesSecurityLarge { get { return ImageResources.GetLargeImage("PreferencesSecurity", null); } }
        public static Image PreferencesToolboxLarge { get { return ImageResources.GetLargeImage("PreferencesToolbox", null); } }
        public static Image PreferencesToolsLarge { get { return ImageResources.GetLargeImage("PreferencesTools", null); } }

        public static Image PreferencesUserInterfaceLarge { get { return ImageResources.GetLargeImage("PreferencesUserInterface", null); } }

        /// <summary>
        /// Resolves one named image at two sizes. Each size is looked up once, and a NoImage
        /// placeholder is substituted when the named image is absent.
        /// </summary>
        public class ImageInfo
        {
            private Image largeImage;
            private Image smallImage;

            public ImageInfo(string name) 
            {
                this.Name = name;
            }

            public Image LargeImage
            {
                get {
                    // The size suffix is appended to the name, so a Name of "Foo" looks up
                    // "FooLarge". Only a null result triggers the placeholder, and a null cached
                    // value makes the next read retry the lookup.
                    if (this.largeImage == null)
                        this.largeImage = ImageResources.GetImageNamed(this.Name + "Large") ?? this.GetInternalNoImageLarge();
                    return this.largeImage; }
            }

            public string Name { get; private set; }
            public Image SmallImage {
                get {
                    // Mirrors the large path with the "Small" suffix, for example "FooSmall". It
                    // caches independently, so one size can resolve while the other falls back.
                    if (this.smallImage == null)
                        this.smallImage = ImageResources.GetImageNamed(this.Name + "Small") ?? this.GetInternalNoImageSmall();
                    return this.smallImage; }
            }

            /// <summary>
            /// One flag per size guards against asking for the placeholder again while it is being
            /// produced.
            /// </summary>
            private bool isInitialized
            {
                get;
                set;
            }

            private bool isSmallInitialized { get; set; }

            private Image GetInternalNoImageLarge()
            {
                // Only the first fallback per size requests the placeholder. If a later read still
                // finds no named image, this returns null, so LargeImage stays null and the name
                // lookup repeats on each such read.
                if (this.isInitialized)
                    return null;
                this.isInitialized = true;
                return ImageResources.GetLargeImage(SvgNames.NoImage, this);
            }

            /// <summary>
            /// Small-size counterpart of the large placeholder.
            /// </summary>
            private Image GetInternalNoImageSmall()
            {
                // Uses its own flag, so a large-size fallback does not block the small placeholder
                // and the reverse.
                if (this.isSmallInitialized)
                    return null;
                this.isSmallInitialized = true;
                return ImageResources.GetSmallImage(SvgNames.NoImage, this);
            }
        }

        /// <summary>
        /// These caches are static and shared by every user of the partial class. Readonly fixes
        /// the dictionary instances but not their contents, and string keys with no comparer given
        /// compare case-sensitively.
        /// </summary>
        private static readonly Dictionary<string, ImageInfo> images = new Dictionary<string, ImageInfo>();
        private static readonly Dictionary<string, Image> svgImages = new Dictionary<string, Image>();
        private static readonly Dictionary<string, string> svgRawCache = new Dictionary<string, string>();

        private static readonly Dictionary<string, string> customSvg = new Dictionary<string, string>();
    }
}

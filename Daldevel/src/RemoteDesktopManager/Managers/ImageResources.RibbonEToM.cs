/*
 * Exposes ribbon icons as static, read-only properties, one per command and size, each forwarding
 * a fixed resource key to GetSmallImage, GetLargeImage or GetMediumImage of the same partial
 * class. Every small and large call here passes null as the second argument, while the medium
 * helper gets only the key. No field in this part holds state, so every property read calls a
 * helper again, and any caching or reuse of images is left to that helper. Several properties pass
 * the same key, so different commands can show one picture, and renaming a key means finding every
 * getter that passes that string.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ImageResources
    {
        /// <summary>
        /// This part declares only the small size for the RibbonExpandAll key; a large variant
        /// would be another getter calling GetLargeImage with the same string.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExpandAllSmall
        {
            get
            {
                // The key is an ordinary string literal, so the compiler never checks it against
                // the image store; a misspelt key only shows up when this getter runs and the
                // helper handles it.
                return GetSmallImage("RibbonExpandAll", null);
            }
        }

        /// <summary>
        /// Most keys come as a pair like this one and RibbonExpirationScheduleSmall. Both getters
        /// must pass identical key text to stay matched, because nothing here links the two
        /// properties to each other.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExpirationScheduleLarge
        {
            get
            {
                // The null second argument appears on every GetLargeImage and GetSmallImage call
                // in this part, so whatever it controls is decided inside the helper and is never
                // varied per icon here.
                return GetLargeImage("RibbonExpirationSchedule", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExpirationScheduleSmall
        {
            get
            {
                return GetSmallImage("RibbonExpirationSchedule", null);
            }
        }

        /// <summary>
        /// The Explorer pair follows the usual pattern: one key, read at the large and small sizes
        /// by two separate calls.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExplorerLarge
        {
            get
            {
                return GetLargeImage("RibbonExplorer", null);
            }
        }

        /// <summary>
        /// Each read calls GetSmallImage again rather than returning a stored value. Whether
        /// repeated reads return the same image object depends entirely on that helper.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExplorerSmall
        {
            get
            {
                return GetSmallImage("RibbonExplorer", null);
            }
        }

        /// <summary>
        /// The export getters for Csv, HostCsv, Html, RDP, Xls and Xml each pass their own key,
        /// separate from the plain RibbonExport key, so each format can have its own picture.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExportCsvLarge
        {
            get
            {
                return GetLargeImage("RibbonExportCsv", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExportCsvSmall
        {
            get
            {
                return GetSmallImage("RibbonExportCsv", null);
            }
        }

        /// <summary>
        /// RibbonExportHostCsv is a different key from RibbonExportCsv, so changing one image
        /// leaves the other export command unchanged.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExportHostCsvLarge
        {
            get
            {
                return GetLargeImage("RibbonExportHostCsv", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExportHostCsvSmall
        {
            get
            {
                return GetSmallImage("RibbonExportHostCsv", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExportHtmlLarge
        {
            get
            {
                return GetLargeImage("RibbonExportHtml", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExportHtmlSmall
        {
            get
            {
                return GetSmallImage("RibbonExportHtml", null);
            }
        }

        /// <summary>
        /// RibbonExport is one of nine keys in this part that are offered in large, medium and
        /// small sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExportLarge
        {
            get
            {
                return GetLargeImage("RibbonExport", null);
            }
        }

        /// <summary>
        /// The medium getter calls GetMediumImage with the key alone, without the null second
        /// argument that the small and large helpers receive in this part.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExportMedium
        {
            get
            {
                // Because this helper takes a different argument list, moving a property from one
                // size to another means changing both the method name and its arguments, not just
                // the suffix of the property name.
                return GetMediumImage("RibbonExport");
            }
        }

        public static Daldevel.Drawing.Image RibbonExportRDPLarge
        {
            get
            {
                return GetLargeImage("RibbonExportRDP", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExportRDPSmall
        {
            get
            {
                return GetSmallImage("RibbonExportRDP", null);
            }
        }

        /// <summary>
        /// Declared after RibbonExportRDPSmall, not beside RibbonExportLarge, because the
        /// properties follow name order rather than key grouping. Searching for the key string is
        /// the reliable way to find every size of one icon.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExportSmall
        {
            get
            {
                return GetSmallImage("RibbonExport", null);
            }
        }

        /// <summary>
        /// The Xls and Xml export pairs complete the export family; each key is passed to both
        /// helpers with the same text.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExportXlsLarge
        {
            get
            {
                return GetLargeImage("RibbonExportXls", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExportXlsSmall
        {
            get
            {
                return GetSmallImage("RibbonExportXls", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExportXmlLarge
        {
            get
            {
                return GetLargeImage("RibbonExportXml", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExportXmlSmall
        {
            get
            {
                return GetSmallImage("RibbonExportXml", null);
            }
        }

        /// <summary>
        /// Only the large size is declared for the RibbonExtensionManager key in this part.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExtensionManagerLarge
        {
            get
            {
                return GetLargeImage("RibbonExtensionManager", null);
            }
        }

        /// <summary>
        /// RibbonExternal has both sizes; the large and small getters read the same key.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExternalLarge
        {
            get
            {
                return GetLargeImage("RibbonExternal", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExternalSmall
        {
            get
            {
                return GetSmallImage("RibbonExternal", null);
            }
        }

        /// <summary>
        /// The Extract getters for Contact, Credentials, Information, Host and VPN each read their
        /// own key at both sizes, so no two extract commands share a picture through this class.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExtractContactLarge
        {
            get
            {
                return GetLargeImage("RibbonExtractContact", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExtractContactSmall
        {
            get
            {
                return GetSmallImage("RibbonExtractContact", null);
            }
        }

        /// <summary>
        /// The credentials pair is one of the plain one-key, two-size cases: changing the key
        /// string means changing it in both getters.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExtractCredentialsLarge
        {
            get
            {
                return GetLargeImage("RibbonExtractCredentials", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExtractCredentialsSmall
        {
            get
            {
                return GetSmallImage("RibbonExtractCredentials", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExtractInformationLarge
        {
            get
            {
                return GetLargeImage("RibbonExtractInformation", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExtractInformationSmall
        {
            get
            {
                return GetSmallImage("RibbonExtractInformation", null);
            }
        }

        /// <summary>
        /// Here the small getter for RibbonExtractHost comes before the large one, and its large
        /// counterpart is the property RibbonExtractHostLage just below.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExtractHostSmall
        {
            get
            {
                return GetSmallImage("RibbonExtractHost", null);
            }
        }

        /// <summary>
        /// Pairs with RibbonExtractHostSmall above, and both pass the same key, so the two sizes of
        /// this icon stay matched only while both strings agree.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExtractHostLage
        {
            get
            {
                return GetLargeImage("RibbonExtractHost", null);
            }
        }

        /// <summary>
        /// The VPN extract pair follows the usual pattern of one key and two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonExtractVPNLarge
        {
            get
            {
                return GetLargeImage("RibbonExtractVPN", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonExtractVPNSmall
        {
            get
            {
                return GetSmallImage("RibbonExtractVPN", null);
            }
        }

        /// <summary>
        /// The social link getters each read a key named after the property, with no sharing
        /// between them.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFacebookLarge
        {
            get
            {
                return GetLargeImage("RibbonFacebook", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonFacebookSmall
        {
            get
            {
                return GetSmallImage("RibbonFacebook", null);
            }
        }

        /// <summary>
        /// The RibbonFavorites key backs five properties in this part: the plain large, medium and
        /// small getters and the FavoritesLocal pair. At any given size, all of them make the same
        /// helper call.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFavoritesLarge
        {
            get
            {
                return GetLargeImage("RibbonFavorites", null);
            }
        }

        /// <summary>
        /// Reads the RibbonFavorites key, not a separate local key, so this property and
        /// RibbonFavoritesLarge make an identical helper call. Giving this command its own icon
        /// means pointing this string at a new key.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFavoritesLocalLarge
        {
            get
            {
                return GetLargeImage("RibbonFavorites", null);
            }
        }

        /// <summary>
        /// Same as the large local getter: it shares the small RibbonFavorites image with
        /// RibbonFavoritesSmall.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFavoritesLocalSmall
        {
            get
            {
                return GetSmallImage("RibbonFavorites", null);
            }
        }

        /// <summary>
        /// Favorites is one of the nine keys here that have a medium size, reached through
        /// GetMediumImage with the key alone.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFavoritesMedium
        {
            get
            {
                return GetMediumImage("RibbonFavorites");
            }
        }

        public static Daldevel.Drawing.Image RibbonFavoritesSmall
        {
            get
            {
                return GetSmallImage("RibbonFavorites", null);
            }
        }

        /// <summary>
        /// RibbonFeaturesChecked and RibbonFeatures are distinct keys. Nothing in this class
        /// chooses between them, so a caller that wants either one must read the matching property
        /// itself.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFeaturesCheckedLarge
        {
            get
            {
                return GetLargeImage("RibbonFeaturesChecked", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonFeaturesCheckedSmall
        {
            get
            {
                return GetSmallImage("RibbonFeaturesChecked", null);
            }
        }

        /// <summary>
        /// The plain features pair reads its own key; it does not fall back to the checked images.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFeaturesLarge
        {
            get
            {
                return GetLargeImage("RibbonFeatures", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonFeaturesSmall
        {
            get
            {
                return GetSmallImage("RibbonFeatures", null);
            }
        }

        /// <summary>
        /// The feedback pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFeedbackLarge
        {
            get
            {
                return GetLargeImage("RibbonFeedback", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonFeedbackSmall
        {
            get
            {
                return GetSmallImage("RibbonFeedback", null);
            }
        }

        /// <summary>
        /// RibbonFilter is a separate key from the find and search keys used further down.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFilterLarge
        {
            get
            {
                return GetLargeImage("RibbonFilter", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonFilterSmall
        {
            get
            {
                return GetSmallImage("RibbonFilter", null);
            }
        }

        /// <summary>
        /// RibbonFind is a different key from RibbonSearch, which backs the plain zoom getters, and
        /// from the multi-vault search key, so these icons can differ.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFindLarge
        {
            get
            {
                return GetLargeImage("RibbonFind", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonFindSmall
        {
            get
            {
                return GetSmallImage("RibbonFind", null);
            }
        }

        /// <summary>
        /// The SQL login pair reads its own key at both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFixSQLLoginLarge
        {
            get
            {
                return GetLargeImage("RibbonFixSQLLogin", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonFixSQLLoginSmall
        {
            get
            {
                return GetSmallImage("RibbonFixSQLLogin", null);
            }
        }

        /// <summary>
        /// RibbonFlagFavorite has its own key, separate from the RibbonFavorites key used by the
        /// five favorites getters above.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFlagFavoriteLarge
        {
            get
            {
                return GetLargeImage("RibbonFlagFavorite", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonFlagFavoriteSmall
        {
            get
            {
                return GetSmallImage("RibbonFlagFavorite", null);
            }
        }

        /// <summary>
        /// The focus key is offered at all three sizes; the medium getter follows.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFocusLarge
        {
            get
            {
                return GetLargeImage("RibbonFocus", null);
            }
        }

        /// <summary>
        /// Uses the single-argument medium helper, like the other medium getters here.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFocusMedium
        {
            get
            {
                return GetMediumImage("RibbonFocus");
            }
        }

        public static Daldevel.Drawing.Image RibbonFocusSmall
        {
            get
            {
                return GetSmallImage("RibbonFocus", null);
            }
        }

        /// <summary>
        /// The RibbonFolder key is read by this getter and by the RibbonGroup pair further down.
        /// That pair is the only place in this part that asks for RibbonFolder at the large size.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFolderSmall
        {
            get
            {
                return GetSmallImage("RibbonFolder", null);
            }
        }

        /// <summary>
        /// The font pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFontLarge
        {
            get
            {
                return GetLargeImage("RibbonFont", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonFontSmall
        {
            get
            {
                return GetSmallImage("RibbonFont", null);
            }
        }

        /// <summary>
        /// The footer pane pair reads RibbonFooterPane, while the header pane getters further down
        /// use an unrelated key, despite the parallel names.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFooterPaneLarge
        {
            get
            {
                return GetLargeImage("RibbonFooterPane", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonFooterPaneSmall
        {
            get
            {
                return GetSmallImage("RibbonFooterPane", null);
            }
        }

        /// <summary>
        /// The forum pair reads its own key at both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonForumLarge
        {
            get
            {
                return GetLargeImage("RibbonForum", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonForumSmall
        {
            get
            {
                return GetSmallImage("RibbonForum", null);
            }
        }

        /// <summary>
        /// RibbonForward has no key of its own; both sizes read RibbonRightArrow. That parallels
        /// the RibbonLeftArrow getters, which read their key directly.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonForwardLarge
        {
            get
            {
                return GetLargeImage("RibbonRightArrow", null);
            }
        }

        /// <summary>
        /// Any change to the RibbonRightArrow image also changes this forward icon, since the key
        /// is shared.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonForwardSmall
        {
            get
            {
                return GetSmallImage("RibbonRightArrow", null);
            }
        }

        /// <summary>
        /// The file-transfer pair reads its own key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFtpLarge
        {
            get
            {
                return GetLargeImage("RibbonFtp", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonFtpSmall
        {
            get
            {
                return GetSmallImage("RibbonFtp", null);
            }
        }

        /// <summary>
        /// The full-screen pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonFullscreenLarge
        {
            get
            {
                return GetLargeImage("RibbonFullscreen", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonFullscreenSmall
        {
            get
            {
                return GetSmallImage("RibbonFullscreen", null);
            }
        }

        /// <summary>
        /// The gateway pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonGatewayLarge
        {
            get
            {
                return GetLargeImage("RibbonGateway", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonGatewaySmall
        {
            get
            {
                return GetSmallImage("RibbonGateway", null);
            }
        }

        /// <summary>
        /// RibbonGoOffline and RibbonGoOnline are separate keys. As with the features pair, nothing
        /// here picks between them, so the caller reads the property that matches the state it
        /// wants to show.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonGoOfflineLarge
        {
            get
            {
                return GetLargeImage("RibbonGoOffline", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonGoOfflineSmall
        {
            get
            {
                return GetSmallImage("RibbonGoOffline", null);
            }
        }

        /// <summary>
        /// Only a large size is declared for this key. It sits between the GoOffline and GoOnline
        /// getters because the properties follow case-insensitive name order.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonGoogleAuthenticatorLarge
        {
            get
            {
                return GetLargeImage("RibbonGoogleAuthenticator", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonGoOnlineLarge
        {
            get
            {
                return GetLargeImage("RibbonGoOnline", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonGoOnlineSmall
        {
            get
            {
                return GetSmallImage("RibbonGoOnline", null);
            }
        }

        /// <summary>
        /// RibbonGrab and RibbonGrabOff are separate images; this class exposes both and leaves the
        /// choice to the caller.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonGrabLarge
        {
            get
            {
                return GetLargeImage("RibbonGrab", null);
            }
        }

        /// <summary>
        /// The GrabOff large getter comes before RibbonGrabSmall because of name order, so the two
        /// sizes of RibbonGrab are not next to each other.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonGrabOffLarge
        {
            get
            {
                return GetLargeImage("RibbonGrabOff", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonGrabOffSmall
        {
            get
            {
                return GetSmallImage("RibbonGrabOff", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonGrabSmall
        {
            get
            {
                return GetSmallImage("RibbonGrab", null);
            }
        }

        /// <summary>
        /// The grid-dot pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonGridDotLarge
        {
            get
            {
                return GetLargeImage("RibbonGridDot", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonGridDotSmall
        {
            get
            {
                return GetSmallImage("RibbonGridDot", null);
            }
        }

        /// <summary>
        /// RibbonGroupedBar and RibbonGroupedTabPane are separate keys, unrelated to the
        /// RibbonFolder key that the Group getters use.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonGroupedBarLarge
        {
            get
            {
                return GetLargeImage("RibbonGroupedBar", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonGroupedBarSmall
        {
            get
            {
                return GetSmallImage("RibbonGroupedBar", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonGroupedTabPaneLarge
        {
            get
            {
                return GetLargeImage("RibbonGroupedTabPane", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonGroupedTabPaneSmall
        {
            get
            {
                return GetSmallImage("RibbonGroupedTabPane", null);
            }
        }

        /// <summary>
        /// The Group getters reuse the RibbonFolder key. At the small size a group command and
        /// RibbonFolderSmall therefore show the same picture, and this is the only large lookup of
        /// that key in this part.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonGroupLarge
        {
            get
            {
                return GetLargeImage("RibbonFolder", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonGroupSmall
        {
            get
            {
                return GetSmallImage("RibbonFolder", null);
            }
        }

        /// <summary>
        /// Both sizes read RibbonDocumentSearch. No property in this part is named after that key,
        /// so only a search for the key string finds every user.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonHandbookSearchLarge
        {
            get
            {
                return GetLargeImage("RibbonDocumentSearch", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonHandbookSearchSmall
        {
            get
            {
                return GetSmallImage("RibbonDocumentSearch", null);
            }
        }

        /// <summary>
        /// The header pane reads RibbonEmbedded rather than a key named after the pane.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonHeaderPaneLarge
        {
            get
            {
                return GetLargeImage("RibbonEmbedded", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonHeaderPaneSmall
        {
            get
            {
                return GetSmallImage("RibbonEmbedded", null);
            }
        }

        /// <summary>
        /// Help is one of the keys offered at three sizes; the medium getter follows.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonHelpLarge
        {
            get
            {
                return GetLargeImage("RibbonHelp", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonHelpMedium
        {
            get
            {
                return GetMediumImage("RibbonHelp");
            }
        }

        public static Daldevel.Drawing.Image RibbonHelpSmall
        {
            get
            {
                return GetSmallImage("RibbonHelp", null);
            }
        }

        /// <summary>
        /// The hide pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonHideLarge
        {
            get
            {
                return GetLargeImage("RibbonHide", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonHideSmall
        {
            get
            {
                return GetSmallImage("RibbonHide", null);
            }
        }

        /// <summary>
        /// RibbonHistory is a separate key from RibbonMRU, which backs the three MRU getters at the
        /// end of this part.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonHistoryLarge
        {
            get
            {
                return GetLargeImage("RibbonHistory", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonHistorySmall
        {
            get
            {
                return GetSmallImage("RibbonHistory", null);
            }
        }

        /// <summary>
        /// RibbonHome and RibbonHomeManagement are distinct keys. RibbonHomeSmall comes after the
        /// HomeManagement pair because of name order.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonHomeLarge
        {
            get
            {
                return GetLargeImage("RibbonHome", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonHomeManagementLarge
        {
            get
            {
                return GetLargeImage("RibbonHomeManagement", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonHomeManagementSmall
        {
            get
            {
                return GetSmallImage("RibbonHomeManagement", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonHomeSmall
        {
            get
            {
                return GetSmallImage("RibbonHome", null);
            }
        }

        /// <summary>
        /// The horizontal-line pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonHorizontalLineLarge
        {
            get
            {
                return GetLargeImage("RibbonHorizontalLine", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonHorizontalLineSmall
        {
            get
            {
                return GetSmallImage("RibbonHorizontalLine", null);
            }
        }

        /// <summary>
        /// The host-tag pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonHostTagLarge
        {
            get
            {
                return GetLargeImage("RibbonHostTag", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonHostTagSmall
        {
            get
            {
                return GetSmallImage("RibbonHostTag", null);
            }
        }

        /// <summary>
        /// RibbonHtml is a different key from RibbonExportHtml, which the export getters use, so
        /// changing one picture does not touch the other.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonHtmlLarge
        {
            get
            {
                return GetLargeImage("RibbonHtml", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonHtmlSmall
        {
            get
            {
                return GetSmallImage("RibbonHtml", null);
            }
        }

        /// <summary>
        /// The virtualization pair reads its own key at both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonHyperVLarge
        {
            get
            {
                return GetLargeImage("RibbonHyperV", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonHyperVSmall
        {
            get
            {
                return GetSmallImage("RibbonHyperV", null);
            }
        }

        /// <summary>
        /// The RibbonImage pair is split by the ImageResizeActual and ImageSize getters because of
        /// name order; RibbonImageSmall comes after them.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonImageLarge
        {
            get
            {
                return GetLargeImage("RibbonImage", null);
            }
        }

        /// <summary>
        /// RibbonImageResizeActual and RibbonImageSize are two separate keys, not size variants of
        /// RibbonImage.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonImageResizeActualLarge
        {
            get
            {
                return GetLargeImage("RibbonImageResizeActual", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImageResizeActualSmall
        {
            get
            {
                return GetSmallImage("RibbonImageResizeActual", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImageSizeLarge
        {
            get
            {
                return GetLargeImage("RibbonImageSize", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImageSizeSmall
        {
            get
            {
                return GetSmallImage("RibbonImageSize", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImageSmall
        {
            get
            {
                return GetSmallImage("RibbonImage", null);
            }
        }

        /// <summary>
        /// The import getters mirror the export naming, with RibbonImportHostCsv and
        /// RibbonImportRDP matching the export keys, but every import key is distinct from its
        /// export counterpart.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonImportComputerLarge
        {
            get
            {
                return GetLargeImage("RibbonImportComputer", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImportComputerSmall
        {
            get
            {
                return GetSmallImage("RibbonImportComputer", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImportHostCsvLarge
        {
            get
            {
                return GetLargeImage("RibbonImportHostCsv", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImportHostCsvSmall
        {
            get
            {
                return GetSmallImage("RibbonImportHostCsv", null);
            }
        }

        /// <summary>
        /// The plain RibbonImport pair has no medium size, unlike RibbonExport.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonImportLarge
        {
            get
            {
                return GetLargeImage("RibbonImport", null);
            }
        }

        /// <summary>
        /// The network-scan import pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonImportNetworkScanLarge
        {
            get
            {
                return GetLargeImage("RibbonImportNetworkScan", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImportNetworkScanSmall
        {
            get
            {
                return GetSmallImage("RibbonImportNetworkScan", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImportRDPLarge
        {
            get
            {
                return GetLargeImage("RibbonImportRDP", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImportRDPSmall
        {
            get
            {
                return GetSmallImage("RibbonImportRDP", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImportSmall
        {
            get
            {
                return GetSmallImage("RibbonImport", null);
            }
        }

        /// <summary>
        /// This import pair reads its own key at both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonImportSpiceworksLarge
        {
            get
            {
                return GetLargeImage("RibbonImportSpiceworks", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImportSpiceworksSmall
        {
            get
            {
                return GetSmallImage("RibbonImportSpiceworks", null);
            }
        }

        /// <summary>
        /// The user import pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonImportUsersLarge
        {
            get
            {
                return GetLargeImage("RibbonImportUsers", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonImportUsersSmall
        {
            get
            {
                return GetSmallImage("RibbonImportUsers", null);
            }
        }

        /// <summary>
        /// Information is offered at three sizes; the medium getter follows.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonInformationLarge
        {
            get
            {
                return GetLargeImage("RibbonInformation", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonInformationMedium
        {
            get
            {
                return GetMediumImage("RibbonInformation");
            }
        }

        public static Daldevel.Drawing.Image RibbonInformationSmall
        {
            get
            {
                return GetSmallImage("RibbonInformation", null);
            }
        }

        /// <summary>
        /// The log-comment pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonInsertLogCommentLarge
        {
            get
            {
                return GetLargeImage("RibbonInsertLogComment", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonInsertLogCommentSmall
        {
            get
            {
                return GetSmallImage("RibbonInsertLogComment", null);
            }
        }

        /// <summary>
        /// This hardware-management pair reads its own key at both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonIntelAMTLarge
        {
            get
            {
                return GetLargeImage("RibbonIntelAMT", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonIntelAMTSmall
        {
            get
            {
                return GetSmallImage("RibbonIntelAMT", null);
            }
        }

        /// <summary>
        /// Both InventoryInformation getters read RibbonInventoryReport, the same key as the
        /// InventoryReport pair just after. Those four properties therefore make only two distinct
        /// lookups, one per size.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonInventoryInformationLarge
        {
            get
            {
                return GetLargeImage("RibbonInventoryReport", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonInventoryInformationSmall
        {
            get
            {
                return GetSmallImage("RibbonInventoryReport", null);
            }
        }

        /// <summary>
        /// These are the getters named after the shared key; changing the key string here without
        /// also changing it in the InventoryInformation pair would split the two commands onto
        /// different images.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonInventoryReportLarge
        {
            get
            {
                return GetLargeImage("RibbonInventoryReport", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonInventoryReportSmall
        {
            get
            {
                return GetSmallImage("RibbonInventoryReport", null);
            }
        }

        /// <summary>
        /// The key text differs in letter case from the property name, so the key must be copied
        /// exactly as written rather than derived from the property name.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonIosLarge
        {
            get
            {
                return GetLargeImage("RibbonIOS", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonIosSmall
        {
            get
            {
                return GetSmallImage("RibbonIOS", null);
            }
        }

        /// <summary>
        /// The jump pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonJumpLarge
        {
            get
            {
                return GetLargeImage("RibbonJump", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonJumpSmall
        {
            get
            {
                return GetSmallImage("RibbonJump", null);
            }
        }

        /// <summary>
        /// The keep-tab getters read RibbonPin. No property in this part is named after that key.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonKeepTabLarge
        {
            get
            {
                return GetLargeImage("RibbonPin", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonKeepTabSmall
        {
            get
            {
                return GetSmallImage("RibbonPin", null);
            }
        }

        /// <summary>
        /// The key-agent manager pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonKeyAgentManagerLarge
        {
            get
            {
                return GetLargeImage("RibbonKeyAgentManager", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonKeyAgentManagerSmall
        {
            get
            {
                return GetSmallImage("RibbonKeyAgentManager", null);
            }
        }

        /// <summary>
        /// Reads the shorter RibbonKeyboard key rather than one named after redirection, so any
        /// other command using RibbonKeyboard shares this picture.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonKeyboardRedirectLarge
        {
            get
            {
                return GetLargeImage("RibbonKeyboard", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonKeyboardRedirectSmall
        {
            get
            {
                return GetSmallImage("RibbonKeyboard", null);
            }
        }

        /// <summary>
        /// The layout pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonLayoutLarge
        {
            get
            {
                return GetLargeImage("RibbonLayout", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonLayoutSmall
        {
            get
            {
                return GetSmallImage("RibbonLayout", null);
            }
        }

        /// <summary>
        /// The left-arrow getters read their key directly, while the forward getters above reach
        /// the right-arrow image through RibbonForward property names.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonLeftArrowLarge
        {
            get
            {
                return GetLargeImage("RibbonLeftArrow", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonLeftArrowSmall
        {
            get
            {
                return GetSmallImage("RibbonLeftArrow", null);
            }
        }

        /// <summary>
        /// This social link pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonLinkedinLarge
        {
            get
            {
                return GetLargeImage("RibbonLinkedin", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonLinkedinSmall
        {
            get
            {
                return GetSmallImage("RibbonLinkedin", null);
            }
        }

        /// <summary>
        /// This platform pair reads its own key at both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonLinuxLarge
        {
            get
            {
                return GetLargeImage("RibbonLinux", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonLinuxSmall
        {
            get
            {
                return GetSmallImage("RibbonLinux", null);
            }
        }

        /// <summary>
        /// The session-list pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonListSessionLarge
        {
            get
            {
                return GetLargeImage("RibbonListSession", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonListSessionSmall
        {
            get
            {
                return GetSmallImage("RibbonListSession", null);
            }
        }

        /// <summary>
        /// RibbonLocalLog and RibbonLocalSpecific are separate keys.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonLocalLogLarge
        {
            get
            {
                return GetLargeImage("RibbonLocalLog", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonLocalLogSmall
        {
            get
            {
                return GetSmallImage("RibbonLocalLog", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonLocalSpecificLarge
        {
            get
            {
                return GetLargeImage("RibbonLocalSpecific", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonLocalSpecificSmall
        {
            get
            {
                return GetSmallImage("RibbonLocalSpecific", null);
            }
        }

        /// <summary>
        /// Lock is offered at three sizes; the medium getter follows.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonLockLarge
        {
            get
            {
                return GetLargeImage("RibbonLock", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonLockMedium
        {
            get
            {
                return GetMediumImage("RibbonLock");
            }
        }

        public static Daldevel.Drawing.Image RibbonLockSmall
        {
            get
            {
                return GetSmallImage("RibbonLock", null);
            }
        }

        /// <summary>
        /// RibbonLogin and RibbonLogOff are separate keys, so the two commands can show different
        /// pictures.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonLoginLarge
        {
            get
            {
                return GetLargeImage("RibbonLogin", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonLoginSmall
        {
            get
            {
                return GetSmallImage("RibbonLogin", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonLogOffLarge
        {
            get
            {
                return GetLargeImage("RibbonLogOff", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonLogOffSmall
        {
            get
            {
                return GetSmallImage("RibbonLogOff", null);
            }
        }

        /// <summary>
        /// The large getter for RibbonMac is separated from RibbonMacSmall by the Macro getters
        /// because of name order; both read RibbonMac.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMacLarge
        {
            get
            {
                return GetLargeImage("RibbonMac", null);
            }
        }

        /// <summary>
        /// RibbonMacro, RibbonMacroManager and RibbonSessionTool are three separate keys behind the
        /// macro-related getters.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMacroLarge
        {
            get
            {
                return GetLargeImage("RibbonMacro", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMacroManagerLarge
        {
            get
            {
                return GetLargeImage("RibbonMacroManager", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMacroManagerSmall
        {
            get
            {
                return GetSmallImage("RibbonMacroManager", null);
            }
        }

        /// <summary>
        /// The macro-script getters read RibbonSessionTool instead of a macro key, so they share
        /// that picture with any other user of the key.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMacroScriptLarge
        {
            get
            {
                return GetLargeImage("RibbonSessionTool", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMacroScriptSmall
        {
            get
            {
                return GetSmallImage("RibbonSessionTool", null);
            }
        }

        /// <summary>
        /// The small macro getter appears after the MacroScript pair, not next to RibbonMacroLarge,
        /// because of name order.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMacroSmall
        {
            get
            {
                return GetSmallImage("RibbonMacro", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMacSmall
        {
            get
            {
                return GetSmallImage("RibbonMac", null);
            }
        }

        /// <summary>
        /// The zoom-in and zoom-out getters each have their own key.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMagnifierZoomInLarge
        {
            get
            {
                return GetLargeImage("RibbonMagnifierZoomIn", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMagnifierZoomInSmall
        {
            get
            {
                return GetSmallImage("RibbonMagnifierZoomIn", null);
            }
        }

        /// <summary>
        /// The plain zoom getters read RibbonSearch, not a magnifier key, unlike the ZoomIn and
        /// ZoomOut variants around them.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMagnifierZoomLarge
        {
            get
            {
                return GetLargeImage("RibbonSearch", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMagnifierZoomOutLarge
        {
            get
            {
                return GetLargeImage("RibbonMagnifierZoomOut", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMagnifierZoomOutSmall
        {
            get
            {
                return GetSmallImage("RibbonMagnifierZoomOut", null);
            }
        }

        /// <summary>
        /// Reads the small RibbonSearch image, matching RibbonMagnifierZoomLarge.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMagnifierZoomSmall
        {
            get
            {
                return GetSmallImage("RibbonSearch", null);
            }
        }

        /// <summary>
        /// The mail pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMailLarge
        {
            get
            {
                return GetLargeImage("RibbonMail", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMailSmall
        {
            get
            {
                return GetSmallImage("RibbonMail", null);
            }
        }

        /// <summary>
        /// The entry-management pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonManageEntryLarge
        {
            get
            {
                return GetLargeImage("RibbonManageEntry", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonManageEntrySmall
        {
            get
            {
                return GetSmallImage("RibbonManageEntry", null);
            }
        }

        /// <summary>
        /// The map pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMapLarge
        {
            get
            {
                return GetLargeImage("RibbonMap", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMapSmall
        {
            get
            {
                return GetSmallImage("RibbonMap", null);
            }
        }

        /// <summary>
        /// The minimize pair reads one key at two sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMinimizeLarge
        {
            get
            {
                return GetLargeImage("RibbonMinimize", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMinimizeSmall
        {
            get
            {
                return GetSmallImage("RibbonMinimize", null);
            }
        }

        /// <summary>
        /// More is offered at three sizes; the medium getter follows.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMoreLarge
        {
            get
            {
                return GetLargeImage("RibbonMore", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMoreMedium
        {
            get
            {
                return GetMediumImage("RibbonMore");
            }
        }

        public static Daldevel.Drawing.Image RibbonMoreSmall
        {
            get
            {
                return GetSmallImage("RibbonMore", null);
            }
        }

        /// <summary>
        /// The RibbonMoveFolder key backs five properties: the three MoveFolder sizes and the
        /// MoveToNewGroup pair.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMoveFolderLarge
        {
            get
            {
                return GetLargeImage("RibbonMoveFolder", null);
            }
        }

        /// <summary>
        /// The medium move-folder getter has no MoveToNewGroup counterpart, so only the MoveFolder
        /// name reaches this size.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMoveFolderMedium
        {
            get
            {
                return GetMediumImage("RibbonMoveFolder");
            }
        }

        public static Daldevel.Drawing.Image RibbonMoveFolderSmall
        {
            get
            {
                return GetSmallImage("RibbonMoveFolder", null);
            }
        }

        /// <summary>
        /// Reuses RibbonMoveFolder at the large and small sizes, so this command matches the
        /// MoveFolder getters above until the string is changed to a key of its own.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMoveToNewGroupLarge
        {
            get
            {
                return GetLargeImage("RibbonMoveFolder", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMoveToNewGroupSmall
        {
            get
            {
                return GetSmallImage("RibbonMoveFolder", null);
            }
        }

        /// <summary>
        /// MRU is the last of the nine keys here that are offered at three sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMRULarge
        {
            get
            {
                return GetLargeImage("RibbonMRU", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMRUMedium
        {
            get
            {
                return GetMediumImage("RibbonMRU");
            }
        }

        public static Daldevel.Drawing.Image RibbonMRUSmall
        {
            get
            {
                return GetSmallImage("RibbonMRU", null);
            }
        }

        /// <summary>
        /// This remote desktop client pair reads its own key at both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMstscLarge
        {
            get
            {
                return GetLargeImage("RibbonMstsc", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMstscSmall
        {
            get
            {
                return GetSmallImage("RibbonMstsc", null);
            }
        }

        /// <summary>
        /// This is the last getter pair in this part. Its key is separate from RibbonSearch and
        /// RibbonFind, so the advanced search keeps its own picture.
        /// </summary>
        public static Daldevel.Drawing.Image RibbonMultiVaultAdvancedSearchLarge
        {
            get
            {
                return GetLargeImage("RibbonMultiVaultAdvancedSearch", null);
            }
        }

        public static Daldevel.Drawing.Image RibbonMultiVaultAdvancedSearchSmall
        {
            get
            {
                return GetSmallImage("RibbonMultiVaultAdvancedSearch", null);
            }
        }
    }
} // namespace Daldevel.RemoteDesktopManager.Managers

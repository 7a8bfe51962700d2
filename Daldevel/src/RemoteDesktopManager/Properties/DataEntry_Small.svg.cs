using System;

namespace Daldevel.RemoteDesktopManager.Properties
{
    using Daldevel;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public class ResourceNames
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal ResourceNames() { }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.Equals(null, resourceMan))
                {
                    resourceMan = new System.Resources.ResourceManager("Daldevel.RemoteDesktopManager.Properties.ResourceNames", typeof(ResourceNames).Assembly);
                }

                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string AddOnMissingLarge => ResourceManager.GetString("AddOnMissingLarge", resourceCulture);

        public static string AddOnMissingSmall => ResourceManager.GetString("AddOnMissingSmall", resourceCulture);

        public static string DataEntrySmall => ResourceManager.GetString("DataEntrySmall", resourceCulture);

        public static string GroupLarge => ResourceManager.GetString("GroupLarge", resourceCulture);

        public static string GroupSmall => ResourceManager.GetString("GroupSmall", resourceCulture);


        public static string DropBoxLarge => ResourceManager.GetString("DropBoxLarge", resourceCulture);

        public static string AdsenseLarge => ResourceManager.GetString("AdsenseLarge", resourceCulture);

        public static string AmazonLarge => ResourceManager.GetString("AmazonLarge", resourceCulture);

        public static string AolLarge => ResourceManager.GetString("AolLarge", resourceCulture);

        public static string AppleLarge => ResourceManager.GetString("AppleLarge", resourceCulture);

        public static string BankofAmericaLarge => ResourceManager.GetString("BankofAmericaLarge", resourceCulture);

        public static string BarclaysLarge => ResourceManager.GetString("BarclaysLarge", resourceCulture);

        public static string BloggerLarge => ResourceManager.GetString("BloggerLarge", resourceCulture);

        public static string ChaseLarge => ResourceManager.GetString("ChaseLarge", resourceCulture);

        public static string CIBCLarge => ResourceManager.GetString("CIBCLarge", resourceCulture);

        public static string CitigroupLarge => ResourceManager.GetString("CitigroupLarge", resourceCulture);

        public static string CraigslistLarge => ResourceManager.GetString("CraigslistLarge", resourceCulture);

        public static string DailyMotionLarge => ResourceManager.GetString("DailyMotionLarge", resourceCulture);

        public static string DellLarge => ResourceManager.GetString("DellLarge", resourceCulture);

        public static string DiggLarge => ResourceManager.GetString("DiggLarge", resourceCulture);

        public static string EbayLarge => ResourceManager.GetString("EbayLarge", resourceCulture);

        public static string EvernoteLarge => ResourceManager.GetString("EvernoteLarge", resourceCulture);

        public static string FacebookLarge => ResourceManager.GetString("FacebookLarge", resourceCulture);

        public static string FlickrLarge => ResourceManager.GetString("FlickrLarge", resourceCulture);

        public static string GMailLarge => ResourceManager.GetString("GMailLarge", resourceCulture);

        public static string GoDaddyLarge => ResourceManager.GetString("GoDaddyLarge", resourceCulture);

        public static string GoldmanSachsLarge => ResourceManager.GetString("GoldmanSachsLarge", resourceCulture);

        public static string GoogleAppsLarge => ResourceManager.GetString("GoogleAppsLarge", resourceCulture);

        public static string HSBCLarge => ResourceManager.GetString("HSBCLarge", resourceCulture);

        public static string ICloudLarge => ResourceManager.GetString("ICloudLarge", resourceCulture);

        public static string ImdbLarge => ResourceManager.GetString("ImdbLarge", resourceCulture);

        public static string INGLarge => ResourceManager.GetString("INGLarge", resourceCulture);

        public static string ItuneLarge => ResourceManager.GetString("ItuneLarge", resourceCulture);

        public static string LastFmLarge => ResourceManager.GetString("LastFmLarge", resourceCulture);

        public static string LinkedInLarge => ResourceManager.GetString("LinkedInLarge", resourceCulture);

        public static string LiveLarge => ResourceManager.GetString("LiveLarge", resourceCulture);

        public static string LiveMailLarge => ResourceManager.GetString("LiveMailLarge", resourceCulture);

        public static string MetlifeLarge => ResourceManager.GetString("MetlifeLarge", resourceCulture);

        public static string MorganStanleyLarge => ResourceManager.GetString("MorganStanleyLarge", resourceCulture);

        public static string MySpaceLarge => ResourceManager.GetString("MySpaceLarge", resourceCulture);

        public static string NetflixLarge => ResourceManager.GetString("NetflixLarge", resourceCulture);

        public static string Office365Large => ResourceManager.GetString("Office365Large", resourceCulture);

        public static string PandoraLarge => ResourceManager.GetString("PandoraLarge", resourceCulture);

        public static string PaypalLarge => ResourceManager.GetString("PaypalLarge", resourceCulture);

        public static string PicasaLarge => ResourceManager.GetString("PicasaLarge", resourceCulture);

        public static string RedditLarge => ResourceManager.GetString("RedditLarge", resourceCulture);

        public static string RegnowLarge => ResourceManager.GetString("RegnowLarge", resourceCulture);

        public static string RoyalBankLarge => ResourceManager.GetString("RoyalBankLarge", resourceCulture);

        public static string SalesforceLarge => ResourceManager.GetString("SalesforceLarge", resourceCulture);

        public static string ShareitLarge => ResourceManager.GetString("ShareitLarge", resourceCulture);

        public static string SkypeLarge => ResourceManager.GetString("SkypeLarge", resourceCulture);

        public static string SteamLarge => ResourceManager.GetString("SteamLarge", resourceCulture);

        public static string StumbleUponLarge => ResourceManager.GetString("StumbleUponLarge", resourceCulture);

        public static string TDBankLarge => ResourceManager.GetString("TDBankLarge", resourceCulture);

        public static string TumblrLarge => ResourceManager.GetString("TumblrLarge", resourceCulture);

        public static string TwitterLarge => ResourceManager.GetString("TwitterLarge", resourceCulture);

        public static string VimeoLarge => ResourceManager.GetString("VimeoLarge", resourceCulture);

        public static string WellsFargoLarge => ResourceManager.GetString("WellsFargoLarge", resourceCulture);

        public static string YahooLarge => ResourceManager.GetString("YahooLarge", resourceCulture);

        public static string ApplicationLarge => ResourceManager.GetString("ApplicationLarge", resourceCulture);

        public static string ApplicationVaultSmall => ResourceManager.GetString("ApplicationVaultSmall", resourceCulture);

        public static string ApplicationVaultLarge => ResourceManager.GetString("ApplicationVaultLarge", resourceCulture);

        public static string DetailsLarge => ResourceManager.GetString("DetailsLarge", resourceCulture);

        public static string StatusSmall => ResourceManager.GetString("StatusSmall", resourceCulture);

        public static string VPNTheGreenBowVPNLarge => ResourceManager.GetString("VPNTheGreenBowVPNLarge", resourceCulture);

        public static string VPNTheGreenBowVPNSmall => ResourceManager.GetString("VPNTheGreenBowVPNSmall", resourceCulture);

        public static string NavAllSmall => ResourceManager.GetString("NavAllSmall", resourceCulture);

        public static string NavGroupSmall => ResourceManager.GetString("NavGroupSmall", resourceCulture);

        public static string SkypeSmall => ResourceManager.GetString("SkypeSmall", resourceCulture);

        public static string GroupFolderSmall => ResourceManager.GetString("GroupFolderSmall", resourceCulture);

        public static string NavReportSmall => ResourceManager.GetString("NavReportSmall", resourceCulture);

        public static string TransparentSmall => ResourceManager.GetString("TransparentSmall", resourceCulture);

        public static string StatusSuccessSmall => ResourceManager.GetString("StatusSuccessSmall", resourceCulture);

        public static string StatusFailSmall => ResourceManager.GetString("StatusFailSmall", resourceCulture);

        public static string PleasantPasswordServerCredentialGroupSmall => ResourceManager.GetString("PleasantPasswordServerCredentialGroupSmall", resourceCulture);

        public static string PleasantPasswordServerCredentialSmall => ResourceManager.GetString("PleasantPasswordServerCredentialSmall", resourceCulture);

        public static string PMProResourceSmall => ResourceManager.GetString("PMProResourceSmall", resourceCulture);

        public static string PMProAccountSmall => ResourceManager.GetString("PMProAccountSmall", resourceCulture);

        public static string SettingsAdvancedLarge => ResourceManager.GetString("SettingsAdvancedLarge", resourceCulture);

        public static string SettingsExtensionManagerLarge => ResourceManager.GetString("SettingsExtensionManagerLarge", resourceCulture);

        public static string SettingsGeneralLarge => ResourceManager.GetString("SettingsGeneralLarge", resourceCulture);

        public static string SettingsSecurityLarge => ResourceManager.GetString("SettingsSecurityLarge", resourceCulture);

        public static string SettingsSessionTypeLarge => ResourceManager.GetString("SettingsSessionTypeLarge", resourceCulture);

        public static string SettingsToolsLarge => ResourceManager.GetString("SettingsToolsLarge", resourceCulture);

        public static string SettingsUserInterfaceLarge => ResourceManager.GetString("SettingsUserInterfaceLarge", resourceCulture);

        public static string BatchActionCustomAppleScriptSmall => ResourceManager.GetString("BatchActionCustomAppleScriptSmall", resourceCulture);

        public static string BatchActionCustomAppleScriptLarge => ResourceManager.GetString("BatchActionCustomAppleScriptLarge", resourceCulture);

        public static string ScreenConnectUserHeadsetLarge => ResourceManager.GetString("ScreenConnectUserHeadsetLarge", resourceCulture);

        public static string ScreenConnectUserInformationLarge => ResourceManager.GetString("ScreenConnectUserInformationLarge", resourceCulture);

        public static string ScreenConnectUsersLarge => ResourceManager.GetString("ScreenConnectUsersLarge", resourceCulture);

        public static string ScreenConnectApplicationLarge => ResourceManager.GetString("ScreenConnectApplicationLarge", resourceCulture);

        public static string SecureCRTLarge => ResourceManager.GetString("SecureCRTLarge", resourceCulture);

        public static string SecureCRTSmall => ResourceManager.GetString("SecureCRTSmall", resourceCulture);

        public static string CiscoAnyConnectVPNLarge => ResourceManager.GetString("CiscoAnyConnectVPNLarge", resourceCulture);

        public static string CiscoAnyConnectVPNSmall => ResourceManager.GetString("CiscoAnyConnectVPNSmall", resourceCulture);

        public static string AliasOverlaySmall => ResourceManager.GetString("AliasOverlaySmall", resourceCulture);

        public static string BorderedFavoriteBothOverlaySmall => ResourceManager.GetString("BorderedFavoriteBothOverlaySmall", resourceCulture);

        public static string BorderedFavoriteLocalOverlaySmall => ResourceManager.GetString("BorderedFavoriteLocalOverlaySmall", resourceCulture);

        public static string BorderedFavoriteOverlaySmall => ResourceManager.GetString("BorderedFavoriteOverlaySmall", resourceCulture);

        public static string SampleCloudBlueLarge => ResourceManager.GetString("SampleCloudBlueLarge", resourceCulture);

        public static string OpenVPNLarge => ResourceManager.GetString("OpenVPNLarge", resourceCulture);

        public static string OpenVPNSmall => ResourceManager.GetString("OpenVPNSmall", resourceCulture);

        public static string LogMeInLarge => ResourceManager.GetString("LogMeInLarge", resourceCulture);

        public static string MSDNLarge => ResourceManager.GetString("MSDNLarge", resourceCulture);

        public static string NoMachineLarge => ResourceManager.GetString("NoMachineLarge", resourceCulture);

        public static string NoMachineSmall => ResourceManager.GetString("NoMachineSmall", resourceCulture);

        public static string StatusRDMOBackupNotStarSmall => ResourceManager.GetString("StatusRDMOBackupNotStarSmall", resourceCulture);

        public static string YosemiteTabCloseFront => ResourceManager.GetString("YosemiteTabCloseFront", resourceCulture);

        public static string YosemiteTabCloseFrontPressed => ResourceManager.GetString("YosemiteTabCloseFrontPressed", resourceCulture);

        public static string YosemiteTabCloseFrontRollover => ResourceManager.GetString("YosemiteTabCloseFrontRollover", resourceCulture);

        public static string RDP15BitsColors => ResourceManager.GetString("RDP15BitsColors", resourceCulture);

        public static string RDP16BitsColors => ResourceManager.GetString("RDP16BitsColors", resourceCulture);

        public static string RDP24BitsColors => ResourceManager.GetString("RDP24BitsColors", resourceCulture);

        public static string RDP256Colors => ResourceManager.GetString("RDP256Colors", resourceCulture);

        public static string RDP32BitsColors => ResourceManager.GetString("RDP32BitsColors", resourceCulture);

        public static string ApplicationGoogleChromeSmall => ResourceManager.GetString("ApplicationGoogleChromeSmall", resourceCulture);

        public static string ApplicationGoogleChromeLarge => ResourceManager.GetString("ApplicationGoogleChromeLarge", resourceCulture);

        public static string ApplicationFirefoxSmall => ResourceManager.GetString("ApplicationFirefoxSmall", resourceCulture);

        public static string ApplicationFirefoxLarge => ResourceManager.GetString("ApplicationFirefoxLarge", resourceCulture);

        public static string ApplicationSafariSmall => ResourceManager.GetString("ApplicationSafariSmall", resourceCulture);

        public static string ApplicationSafariLarge => ResourceManager.GetString("ApplicationSafariLarge", resourceCulture);

        public static string JumpOverlaySmall => ResourceManager.GetString("JumpOverlaySmall", resourceCulture);

        public static string Blank => ResourceManager.GetString("Blank", resourceCulture);
    }
}

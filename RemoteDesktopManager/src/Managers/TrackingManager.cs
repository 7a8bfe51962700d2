/*
 * Adds campaign tracking query parameters to outbound web addresses and opens them in the
 * desktop's default handler. CreateUrl rebuilds the address so the parameters come before any
 * fragment. OpenUrl tags the address, launches it, and reports launch failures to the log and to
 * the user.
 */
using Daldevel.RemoteDesktopManager.Kernel;
using System;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class TrackingManager
    {
        #region Constants

        /// <summary>
        /// Campaign values for CreateUrl. They are inserted as written, so case matters: Taskbar is
        /// capitalised.
        /// </summary>
        public static readonly string CampaignAbout = "about";
        public static readonly string CampaignCheckUpdate = "checkupdate";
        public static readonly string CampaignCloud = "cloud";
        /// <summary>
        /// Default value for campaign.
        /// </summary>
        public static readonly string CampaignDefault = "default";
        public static readonly string CampaignDVLS = "dps";
        public static readonly string CampaignEnterpriseOnly = "enterpriseonly";
        public static readonly string CampaignHelp = "help";
        public static readonly string CampaignInfo = "info";
        public static readonly string CampaignRDMO = "rdmo";
        public static readonly string CampaignRDMS = "rdms";
        public static readonly string CampaignRegistration = "registration";
        public static readonly string CampaignSessionAddOnManager = "addonmanager";
        public static readonly string CampaignSessionScriptToolManager = "sessionscripttoolmanager";
        public static readonly string CampaignTaskbar = "Taskbar";

        #endregion Constants

        #region Public Methods

        public static string CreateUrl(string url)
        {
            return CreateUrl(url, CampaignDefault);
        }

        public static string CreateUrl(string url, string campaign)
        {
            // A null campaign falls back to the default value, which is how OpenUrl with no
            // campaign still gets a tag.
            if (campaign == null)
                campaign = CampaignDefault;

            string param = url;
            string fragment = string.Empty;

            // Only the part after the first '#' is kept; anything after a second '#' is dropped.
            // The parameters start the query, or are appended to the URL's own query with '&'.
            if (url.Contains("#"))
            {
                string[] urlParts = url.Split(new string[] { "#" }, StringSplitOptions.None);
                param = urlParts[0];
                fragment = "#" + urlParts[1];
            }

            // Example: page?a=1#top with campaign help gives page?a=1&utm_source=<tracking
            // code>&utm_medium=native&utm_campaign=help#top. Without a '?' the separator becomes
            // '?'. The inserted values are not URL-escaped.
            return string.Format("{0}{4}utm_source={2}&utm_medium=native&utm_campaign={1}{3}", param, campaign, ApplicationManager.Descriptor.TrackingCode, fragment, param.Contains("?") ? "&" : "?");
        }

        public static void OpenUrl(string url)
        {
            OpenUrl(url, null);
        }

        public static void OpenUrl(string url, string campaign)
        {
            // Null or empty input is ignored silently, before any tagging.
            if (string.IsNullOrEmpty(url)) return;

            url = CreateUrl(url, campaign);

            try
            {
                // xdg-open hands the address to the desktop's registered handler. A missing
                // command or a launch error lands in the catch, which also shows the tagged
                // address to the user.
                System.Diagnostics.Process.Start("xdg-open", url);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                UIService.ShowErrorMessage(Properties.MsgResources.UnableToOpenTheUrl + url);
            }
        }

        #endregion Public Methods
    }
}

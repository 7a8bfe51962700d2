/*
 * Passes tracking campaign names and URL opening through to the static TrackingManager. Each
 * Campaign property reads the manager's value on every access. OpenUrl opens a URL either alone or
 * with a campaign string, so a Campaign property value can be passed as its second argument.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class TrackingService : ITrackingService
    {
        public string CampaignAbout => TrackingManager.CampaignAbout;

        public string CampaignCheckUpdate => TrackingManager.CampaignCheckUpdate;

        public string CampaignCloud => TrackingManager.CampaignCloud;

        public string CampaignDefault => TrackingManager.CampaignDefault;

        public string CampaignDVLS => TrackingManager.CampaignDVLS;

        public string CampaignEnterpriseOnly => TrackingManager.CampaignEnterpriseOnly;

        public string CampaignHelp => TrackingManager.CampaignHelp;

        public string CampaignInfo => TrackingManager.CampaignInfo;

        public string CampaignRDMO => TrackingManager.CampaignRDMO;

        public string CampaignRDMS => TrackingManager.CampaignRDMS;

        public string CampaignRegistration => TrackingManager.CampaignRegistration;

        public string CampaignSessionAddOnManager => TrackingManager.CampaignSessionAddOnManager;

        public string CampaignSessionScriptToolManager => TrackingManager.CampaignSessionScriptToolManager;

        public string CampaignTaskbar => TrackingManager.CampaignTaskbar;

        public string ServiceName => nameof(TrackingService);

        /// <summary>
        /// Opens the URL without naming a campaign.
        /// </summary>
        public void OpenUrl(string url)
        {
            TrackingManager.OpenUrl(url);
        }

        /// <summary>
        /// Forwards both the URL and the campaign unchanged; the manager decides how the campaign
        /// is applied.
        /// </summary>
        public void OpenUrl(string url, string campaign)
        {
            TrackingManager.OpenUrl(url, campaign);
        }
    }
}

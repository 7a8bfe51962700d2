/*
 * Declares the tracking service: one campaign string per place in the program, and OpenUrl, which
 * takes a URL alone or together with one of those campaign strings.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered TrackingService.
    /// </summary>
    public interface ITrackingService : IService
    {
        string CampaignAbout { get; }
        string CampaignCheckUpdate { get; }
        string CampaignCloud { get; }
        string CampaignDefault { get; }
        string CampaignDVLS { get; }
        string CampaignEnterpriseOnly { get; }
        string CampaignHelp { get; }
        string CampaignInfo { get; }
        string CampaignRDMO { get; }
        string CampaignRDMS { get; }
        string CampaignRegistration { get; }
        string CampaignSessionAddOnManager { get; }
        string CampaignSessionScriptToolManager { get; }
        string CampaignTaskbar { get; }
        void OpenUrl(string url);
        void OpenUrl(string url, string campaign);
    }
}


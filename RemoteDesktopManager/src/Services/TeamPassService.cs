using System;
using Daldevel.RemoteDesktopManager.Business;
using System.Threading.Tasks;
using System.Collections.Generic;
using TeamPassManagement;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// Fetches one item's login and password from a TeamPass server.
    /// </summary>
    public class TeamPassService : ITeamPassService
    {
        public string ServiceName => nameof(TeamPassService);
        public string[,] GetItem(string host, string apikey, string id)
        {
            // Host and key are set on static helper state, so concurrent calls with different
            // servers overwrite each other.
            TeamPassHelper.Uri = host;
            TeamPassHelper.ApiKey = apikey;


            // Blocks the caller on the async lookup; only the first returned item is used, and an
            // empty list yields null.
            List<TeamPassItem> items = Task<List<TeamPassItem>>.Run(() => TeamPassHelper.GetItemInformation(id)).Result;

            if (items.Count == 0)
                return null;

            return new string[,] { { items[0].Login, items[0].Password }};
        }
    }
}

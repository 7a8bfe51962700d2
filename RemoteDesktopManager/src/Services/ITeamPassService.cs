using System;
using Daldevel.RemoteDesktopManager.Business;
using System.Threading.Tasks;
using System.Collections.Generic;
using TeamPassManagement;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered TeamPassService.
    /// </summary>
    public interface ITeamPassService : IService
    {
        string[,] GetItem(string host, string apikey, string id);
    }
}


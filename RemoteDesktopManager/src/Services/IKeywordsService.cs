using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered KeywordsService.
    /// </summary>
    public interface IKeywordsService : IService
    {
        Keyword[] GetKeywords(string currentKeywords);
        SortableBindingList<Keyword> GetKeywords(string currentKeywords, Connection[] connections);
    }
}


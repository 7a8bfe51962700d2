/*
 * Exposes the country list and lookups from name to code and from code to name by forwarding to
 * the static CountryManager. Countries reads the manager's list on every access, so no copy is
 * held here.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class CountryService : ICountryService
    {
        public SortableBindingList<CountryInfo> Countries => CountryManager.Countries;

        public string ServiceName => nameof(CountryService);

        public string GetCountryCode(string countryName)
        {
            return CountryManager.GetCountryCode(countryName);
        }
        
        public string GetCountryName(string countryCode)
        {
            return CountryManager.GetCountryName(countryCode);
        }
    }
}

/*
 * A country's code and name; ToString gives the name, e.g. for list display.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class CountryInfo
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}

/*
 * Builds a list of countries from the runtime's specific cultures on first use, then answers
 * code-to-name and name-to-code lookups against it. The public binding list and the private plain
 * list are filled in the same loop with the same CountryInfo objects. Lookups go through
 * CountryList, which reads Countries first so that both lists exist.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Countries as the runtime's culture data knows them (ISO two-letter code, English name).
    /// </summary>
    public static class CountryManager
    {
        /// <summary>
        /// Null until Countries is first read, and it also serves as the "already built" flag.
        /// </summary>
        private static SortableBindingList<CountryInfo> countries;
        /// <summary>
        /// Filled together with countries; it is read only through CountryList.
        /// </summary>
        private static List<CountryInfo> countryList;

        public static SortableBindingList<CountryInfo> Countries
        {
            get
            {
                if (countries == null)
                {
                    var list = new SortableBindingList<CountryInfo>();
                    countryList = new List<CountryInfo>();
                    // Culture names that RegionInfo rejects are dropped, and the code must be two
                    // characters starting with a letter. Several cultures share one region (en-US
                    // and es-US both give US), so GroupBy keeps the first of each. The result is
                    // sorted by English name, ignoring case.
                    foreach (var region in CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                                 .Select(c => { try { return new RegionInfo(c.Name); } catch (ArgumentException) { return null; } })
                                 .Where(r => r != null && r.TwoLetterISORegionName.Length == 2 && char.IsLetter(r.TwoLetterISORegionName[0]))
                                 .GroupBy(r => r.TwoLetterISORegionName).Select(g => g.First())
                                 .OrderBy(r => r.EnglishName, StringComparer.OrdinalIgnoreCase))
                    {
                        var country = new CountryInfo { Code = region.TwoLetterISORegionName, Name = region.EnglishName };
                        countryList.Add(country);
                        list.Add(country);
                    }
                    // The field is set only after the loop has filled the list.
                    countries = list;
                }

                return countries;
            }
        }

        private static List<CountryInfo> CountryList
        {
            get
            {
                // This discarded read forces the lazy build; without it, countryList could still
                // be null here.
                _ = Countries;
                return countryList;
            }
        }

        public static string GetCountryCode(string countryName)
        {
            // Linear scan with a case-insensitive match; an unknown or null name gives an empty
            // string, not null.
            foreach (CountryInfo country in CountryList)
            {
                if (string.Equals(country.Name, countryName, StringComparison.OrdinalIgnoreCase))
                {
                    return country.Code;
                }
            }

            return string.Empty;
        }

        public static string GetCountryName(string countryCode)
        {
            // Same scan keyed on the code: "us" finds the same entry as "US", and an unknown code
            // gives an empty string.
            foreach (CountryInfo country in CountryList)
            {
                if (string.Equals(country.Code, countryCode, StringComparison.OrdinalIgnoreCase))
                {
                    return country.Name;
                }
            }

            return string.Empty;
        }
    }
}

/*
 * Filter group listing favourite-flag filters. The constructor starts that list empty, and __type
 * holds a string distinct from the other groups.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilterGroupFavourite : PsrListFilterGroup
    {
        // interne Behandlung
        public string __type { get; set; } = "ListFilterGroupFavourite";

        public PsrListFilterGroupFavourite()
        {
            FavouriteList = new List<PsrListFilterObjectFavourite>();
        }

        public List<PsrListFilterObjectFavourite> FavouriteList { get; set; }
    }
}

/*
 * Generic base for groups whose filter objects search by string. The protected constructor gives
 * SearchList an empty list.
 */
using System.Collections.Generic;

namespace PsrApi.Data
{
    public abstract class PsrListFilterGroupForStringLists<T> : PsrListFilterGroup where T : PsrListFilterObjectByString
    {
        protected PsrListFilterGroupForStringLists()
        {
            SearchList = new List<T>();
        }

        public List<T> SearchList { get; set; }
    }
}

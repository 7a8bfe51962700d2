/*
 * Top-level list query with data-state include and exclude masks, paging and sort settings, an
 * optional single data id, two timestamp ranges, and a list of filter groups of any
 * PsrListFilterGroup subclass.
 */
using PsrApi.Data.Enums;
using System;
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrListFilter
    {
        /// <summary>
        /// FilterGroups starts as an empty list, so callers can add groups without a null check.
        /// </summary>
        public PsrListFilter()
        {
            FilterGroups = new List<PsrListFilterGroup>();
        }

        public PsrDataStates DataStates { get; set; }

        public PsrDataStates ExcludeDataState { get; set; }

        public int First { get; set; }

        public int PageSize { get; set; }

        public int Page { get; set; }

        public string PageOrder { get; set; }

        public bool PageOrderAsc { get; set; }

        public Guid? DataId { get; set; }

        public DateTime? TimeStampUtcFrom { get; set; }

        public DateTime? TimeStampUtcTo { get; set; }

        public DateTime? ValidTimeStampUtcFrom { get; set; }

        public DateTime? ValidTimeStampUtcTo { get; set; }

        /// <summary>
        /// Holds base-typed groups; each group subclass sets its own distinct __type string.
        /// </summary>
        public List<PsrListFilterGroup> FilterGroups { get; set; }

        public bool SaveFilter { get; set; }
    }
}

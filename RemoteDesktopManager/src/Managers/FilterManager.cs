using System;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>The filter typed over the entry list, and the history of filters used.</summary>
    public static class FilterManager
    {
        /// <summary>The filter the main view applies (none without a main view).</summary>
        public static string Filter
        {
            get
            {
                var frmMain = UIService.FrmMain;
                return frmMain == null ? string.Empty : (string)frmMain.Filter;
            }
        }

        /// <summary>Puts the filter first in the history, once, keeping the configured number of filters.</summary>
        public static void AddFilter(string filter)
        {
            if (string.IsNullOrWhiteSpace(filter))
                return;

            var filters = OptionManager.Options.Filters;
            for (int i = filters.Count - 1; i >= 0; i--)
            {
                if (string.Equals(filters[i], filter, StringComparison.CurrentCultureIgnoreCase))
                    filters.RemoveAt(i);
            }

            filters.Insert(0, filter);

            int max = Math.Max(1, OptionManager.Options.FilterMaxItem);
            while (filters.Count > max)
                filters.RemoveAt(filters.Count - 1);

            OptionManager.SaveOptions();
        }
    }
}

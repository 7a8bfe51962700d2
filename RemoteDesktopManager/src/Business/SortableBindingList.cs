/*
 * Extends BindingList<T> with bulk loading, array export and two sorts: an explicit Comparison
 * sort, and the property sort that bound grids request through ApplySortCore. Both sorts rebuild
 * the inner Items list and then raise a single Reset, so bound views redraw once. The property
 * sort's state lives in three fields that the Core overrides report back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A binding list that can be sorted on one of its items' properties (what a grid asks for
    /// when a column header is clicked) and filled from a sequence.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        public SortableBindingList()
        {
        }

        /// <summary>
        /// ToList copies the source, so later changes to it do not show through here; a null list
        /// throws.
        /// </summary>
        public SortableBindingList(IList<T> list)
            : base(list.ToList())
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
                return;

            // Per-item notifications are switched off while adding, and finally restores the
            // caller's setting even if enumeration throws.
            var raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                foreach (var item in items)
                    Add(item);
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }

            // One Reset stands in for all the adds, but only if events were on before.
            if (raise)
                ResetBindings();
        }

        public T[] ToArray()
        {
            // Returns a snapshot that later list changes do not alter.
            return Items.ToArray();
        }

        /// <summary>Puts the items in the order the comparison gives.</summary>
        public void Sort(System.Comparison<T> comparison)
        {
            // List.Sort is unstable, so items that compare equal may swap. This sort leaves
            // isSorted, sortProperty and sortDirection as they were.
            var sorted = Items.ToList();
            sorted.Sort(comparison);

            // Writing through Items raises no per-item events; the Reset below is the only
            // notification.
            Items.Clear();
            foreach (var item in sorted)
                Items.Add(item);

            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override bool SupportsSortingCore => true;

        protected override bool IsSortedCore => isSorted;

        protected override PropertyDescriptor SortPropertyCore => sortProperty;

        protected override ListSortDirection SortDirectionCore => sortDirection;

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // OrderBy is stable, so rows with equal values keep their current relative order.
            var sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(i => property.GetValue(i), Comparer<object>.Create(CompareValues)).ToList()
                : Items.OrderByDescending(i => property.GetValue(i), Comparer<object>.Create(CompareValues)).ToList();

            Items.Clear();
            foreach (var item in sorted)
                Items.Add(item);

            sortProperty = property;
            sortDirection = direction;
            isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Only the flag and property are cleared; the items keep their order and sortDirection
            // keeps its last value.
            isSorted = false;
            sortProperty = null;
        }

        /// <summary>
        /// Nulls come first in ascending order. Values of one IComparable type use their own
        /// CompareTo; anything else is compared by ToString text, ignoring case. For example, the
        /// int 10 against the string "9" compares "10" with "9", so 10 comes first.
        /// </summary>
        private static int CompareValues(object x, object y)
        {
            if (x == null)
                return y == null ? 0 : -1;
            if (y == null)
                return 1;
            if (x is System.IComparable comparable && x.GetType() == y.GetType())
                return comparable.CompareTo(y);

            return string.Compare(x.ToString(), y.ToString(), System.StringComparison.CurrentCultureIgnoreCase);
        }

        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;
    }
}

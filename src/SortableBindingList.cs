/*
 * Sorts the list in place when a bound grid asks for a column sort. ApplySortCore reorders the
 * wrapped List<T> by each item's value of the chosen property and stores the property and
 * direction that the Core overrides then report. It then raises a Reset so the grid redraws every
 * row.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace OBDERENTool
{
    /// <summary>
    /// A BindingList that sorts itself on the property a bound grid asks for.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool m_isSorted;
        private ListSortDirection m_sortDirection;
        private PropertyDescriptor m_sortProperty;

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => m_isSorted;
        protected override ListSortDirection SortDirectionCore => m_sortDirection;
        protected override PropertyDescriptor SortPropertyCore => m_sortProperty;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> items = (List<T>)Items;
            // Comparer<object>.Default orders values through IComparable, so all the property's
            // values must be comparable with one another. A null sorts before any value.
            Comparer<object> comparer = Comparer<object>.Default;
            items.Sort((a, b) =>
            {
                int result = comparer.Compare(prop.GetValue(a), prop.GetValue(b));
                return direction == ListSortDirection.Ascending ? result : -result;
            });
            m_sortProperty = prop;
            m_sortDirection = direction;
            m_isSorted = true;
            // A sort can move every item, so a single Reset replaces per-item change events and
            // the bound grid rereads the whole list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            m_isSorted = false;
            m_sortProperty = null;
        }
    }
}

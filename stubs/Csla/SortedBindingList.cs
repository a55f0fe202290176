// Stand-in for the Csla business-object library: a sorted view of a list, written from
// the calls in EltaRia.WindowsUI (new SortedBindingList<T>(list), ApplySort(property, direction), enumeration,
// binding).
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Csla
{
    /// <summary>
    /// The items of a list in the order of one of their properties; the list itself keeps its order.
    /// </summary>
    public class SortedBindingList<T> : BindingList<T>
    {
        public SortedBindingList(IList<T> list)
            : base(new List<T>(list))
        {
        }

        public void ApplySort(string propertyName, ListSortDirection direction)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(T))[propertyName];
            List<T> items = new List<T>(Items);
            int sign = direction == ListSortDirection.Ascending ? 1 : -1;
            // A stable sort, so items with equal keys keep the list's order.
            List<KeyValuePair<int, T>> keyed = new List<KeyValuePair<int, T>>();
            for (int i = 0; i < items.Count; i++)
                keyed.Add(new KeyValuePair<int, T>(i, items[i]));
            keyed.Sort((a, b) =>
            {
                int c = Comparer.Default.Compare(property.GetValue(a.Value), property.GetValue(b.Value)) * sign;
                return c != 0 ? c : a.Key.CompareTo(b.Key);
            });
            Items.Clear();
            foreach (KeyValuePair<int, T> item in keyed)
                Items.Add(item.Value);
            ResetBindings();
        }
    }
}

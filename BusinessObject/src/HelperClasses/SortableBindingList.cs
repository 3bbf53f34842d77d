using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BusinessObject.HelperClasses
{
    /// <summary>
    /// A binding list that can be sorted by a property (stable, so equal keys keep their order) and
    /// can move an item, raising ItemMoved.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => _isSorted;
        protected override PropertyDescriptor SortPropertyCore => _sortProperty;
        protected override ListSortDirection SortDirectionCore => _sortDirection;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            var items = (List<T>)Items;
            var sorted = direction == ListSortDirection.Ascending
                ? items.OrderBy(item => prop.GetValue(item)).ToList()
                : items.OrderByDescending(item => prop.GetValue(item)).ToList();
            items.Clear();
            items.AddRange(sorted);

            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _isSorted = false;
        }

        /// <summary>
        /// Moves the item at oldIndex to newIndex; the items between shift by one.
        /// </summary>
        public void Move(int oldIndex, int newIndex)
        {
            if (oldIndex == newIndex)
            {
                return;
            }

            T item = this[oldIndex];
            OnListChanging(new ListChangingEventArgs<T>(item, ListChangingType.ItemMoving));
            Items.RemoveAt(oldIndex);
            Items.Insert(newIndex, item);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemMoved, newIndex, oldIndex));
        }
    }
}

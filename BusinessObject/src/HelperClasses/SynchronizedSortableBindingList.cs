/*
 * Keeps one chosen property of every item equal to its list position plus BeginCountValue,
 * renumbering the whole list after inserts, replacements, removals and moves. The property can be
 * set by name or by descriptor, and each setter updates the other. Renumbering does nothing until
 * IsSynchronized is true and a descriptor is set. Sort sorts by the first property of T that a
 * SortAttribute filter selects.
 */
using System;
using System.ComponentModel;

namespace BusinessObject.HelperClasses
{
    public class SynchronizedSortableBindingList<T> : SortableBindingList<T>
    {
        private string  _synchronizedPropertyName;
        private PropertyDescriptor _synchronizedPropertyDescriptor;

        /// <summary>
        /// Offset added to each index; the constructor sets 1, so the first item gets 1.
        /// </summary>
        private int _beginCountValue;

        public string SynchronizedPropertyName
        {
            get { return _synchronizedPropertyName; }
            set
            {
                // This early return ends the round trip with the descriptor setter, which writes
                // the name back after the lookup.
                if (_synchronizedPropertyName == value) return;
                _synchronizedPropertyName = value;
                SetPropertyDescriptor();
            }
        }

        /// <summary>
        /// If no property of T has the name, the previous descriptor stays in place.
        /// </summary>
        private void SetPropertyDescriptor()
        {
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(typeof(T)))
            {
                if (pd.Name == _synchronizedPropertyName)
                {
                    SynchronizedPropertyDescriptor = pd;
                    return;
                }
            }
        }


        public PropertyDescriptor SynchronizedPropertyDescriptor
        {
            get { return _synchronizedPropertyDescriptor; }
            set 
            {
                if (_synchronizedPropertyDescriptor == value) return;
                _synchronizedPropertyDescriptor = value;
                SynchronizedPropertyName = _synchronizedPropertyDescriptor.Name;
            }
        }

        public int BeginCountValue
        {
            get { return _beginCountValue; }
            set 
            {
                if (_beginCountValue == value) return;
                _beginCountValue = value;
                // A new offset renumbers all items at once; for example, offset 0 over three items
                // gives 0, 1, 2.
                SynchronizeObjects();
            }
        }

        public Boolean IsSynchronized { get; set; }
        public SynchronizedSortableBindingList()
        {
            BeginCountValue = 1;
        }

        /// <summary>
        /// Every insert, replace, remove or move renumbers the whole list, so one change costs a
        /// pass over all items.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            SynchronizeObjects();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            SynchronizeObjects();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            SynchronizeObjects();
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            // A move reorders the items without an insert or remove, so it renumbers here.
            if (e.ListChangedType == ListChangedType.ItemMoved)
                SynchronizeObjects();
            base.OnListChanged(e);
        }

        private void SynchronizeObjects()
        {
            // With syncing off or no property chosen, the items are left untouched.
            if (!IsSynchronized || SynchronizedPropertyDescriptor == null)
                return;
            for (int i = 0; i < Count; i++)
            {
                // After the first of items numbered 1, 2, 3 is removed, the two that remain are
                // rewritten to 1 and 2.
                SynchronizedPropertyDescriptor.SetValue(this[i], i + BeginCountValue);
            }
        }

        public void Sort()
        {
            PropertyDescriptor pd = null;
            foreach (Object o in TypeDescriptor.GetProperties(typeof(T), 
                new Attribute[] { new SortAttribute(ListSortDirection.Ascending) }))
            {
                pd = (PropertyDescriptor) o;
                break;
            }
            // With no matching property, the order is left as it is.
            if (pd == null)
                return;
            SortAttribute sa = (SortAttribute) pd.Attributes[typeof(SortAttribute)];
            // The direction comes from the attribute found on that property itself.
            ApplySortCore(pd, sa.Direction);
        }


    }
}

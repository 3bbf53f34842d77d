using System;

namespace BusinessObject.HelperClasses
{
    /// <summary>
    /// A binding list that also raises ListChanging before an item is added, removed or replaced,
    /// and before the list is cleared (Remove_All, without an item).
    /// </summary>
    public class BindingList<T> : System.ComponentModel.BindingList<T>
    {
        public event EventHandler<ListChangingEventArgs<T>> ListChanging;

        protected virtual void OnListChanging(ListChangingEventArgs<T> e)
        {
            ListChanging?.Invoke(this, e);
        }

        protected override void InsertItem(int index, T item)
        {
            OnListChanging(new ListChangingEventArgs<T>(item, ListChangingType.ItemAdding));
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            OnListChanging(new ListChangingEventArgs<T>(this[index], ListChangingType.ItemDeleting));
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            OnListChanging(new ListChangingEventArgs<T>(item, ListChangingType.ItemChanging));
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            OnListChanging(new ListChangingEventArgs<T>(default(T), ListChangingType.Remove_All));
            base.ClearItems();
        }
    }
}

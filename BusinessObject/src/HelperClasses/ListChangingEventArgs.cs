using System;

namespace BusinessObject.HelperClasses
{
    /// <summary>
    /// Raised before a BindingList changes, so the item is still in (or not yet in) the list.
    /// </summary>
    public class ListChangingEventArgs<T> : EventArgs
    {
        public ListChangingEventArgs(T item, ListChangingType listChangingType)
        {
            Item = item;
            ListChangingType = listChangingType;
        }

        public T Item { get; private set; }
        public ListChangingType ListChangingType { get; private set; }
    }
}

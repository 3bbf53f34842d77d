/*
 * Attribute that carries a sort direction for one property; the direction is fixed in the
 * constructor.
 */
using System;
using System.ComponentModel;

namespace BusinessObject.HelperClasses
{
    /// <summary>
    /// Marks the property SynchronizedSortableBindingList.Sort orders by.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SortAttribute : Attribute
    {
        public SortAttribute(ListSortDirection direction)
        {
            Direction = direction;
        }

        /// <summary>
        /// The private setter means only the constructor assigns it.
        /// </summary>
        public ListSortDirection Direction { get; private set; }
    }
}

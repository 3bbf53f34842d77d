/*
 * A dated text entry in a service history, with Entry starting empty rather than null.
 */
namespace BusinessObject
{
    using System;

    public class ServiceHistoryEntry
    {
        public ServiceHistoryEntry()
        {
            this.Entry = string.Empty;
        }

        public DateTime Date { get; set; }

        public string Entry { get; set; }

        public bool NewEntry { get; set; }

        /// <summary>
        /// An entry is writable only while it is flagged as new.
        /// </summary>
        public bool ReadOnly => !this.NewEntry;
    }
}

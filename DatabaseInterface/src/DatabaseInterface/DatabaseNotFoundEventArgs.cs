using System;

namespace DatabaseInterface
{
    ///<summary>
    /// <para>DatabaseNotFoundEvent event arguments</para>
    ///</summary>
    public class DatabaseNotFoundEventArgs : EventArgs
    {
        /// <summary>
        /// Exception object that was thrown.
        /// </summary>
        public Exception ExceptionObject { get; private set; }

        /// <summary>
        /// Identifier of the database file that caused the exception.
        /// </summary>
        public string ConnectionString { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connectionString">Identifier of the database file that caused the exception.</param>
        /// <param name="exceptionObject">Exception object that was thrown.</param>
        public DatabaseNotFoundEventArgs(string connectionString, Exception exceptionObject)
        {
            // Both values are stored exactly as passed, with no null check, so handlers should
            // allow for either being null.
            this.ConnectionString = connectionString;
            this.ExceptionObject = exceptionObject;
        }
    }
}

/*
 * Event data for a failed serial command. Any exception that is not an RS232Exception is wrapped
 * in one with ErrorCode 0, so handlers checking error codes see 0.
 */
using System;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts
{
    internal class RS232ExceptionEventArgs : System.EventArgs
    { 
        #region Inherited Properties

        private RS232Exception _exception;
        internal RS232Exception Exception { get { return _exception; } private set { _exception = value; } }
        
        #endregion

        #region Constructors

        internal RS232ExceptionEventArgs(RS232Exception exception)
        {
            Exception = exception;
        }

        /// <summary>
        /// An RS232Exception argument binds to the more specific constructor above, so it is never
        /// wrapped twice.
        /// </summary>
        internal RS232ExceptionEventArgs(Exception exception)
        {
            Exception = new RS232Exception("See inner exception for more details!", exception);
        }

        #endregion
    }
}

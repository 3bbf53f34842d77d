/*
 * Exception for hardware interface failures; InterfaceRS232 wraps any error thrown while
 * processing a command in one and stores it on the command. Handled is a public read-write flag
 * that starts false.
 */
using System;

namespace HardwareInterface.Exceptions
{
    public class HardwareInterfaceException : Exception
    {
        #region Inherited Properties

        private bool _handled;
        public bool Handled { get { return _handled;} set { _handled = value; } }
        
        #endregion

        #region Constructors

        public HardwareInterfaceException()
        {
        }

        public HardwareInterfaceException(string message)
            : base(message)
        {
        }

        public HardwareInterfaceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        
        #endregion
    }
}

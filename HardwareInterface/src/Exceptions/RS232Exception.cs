/*
 * Serial-level exception carrying a numeric device error code, which defaults to 0 in every
 * constructor. Commands compare the code to choose recovery, for example 72 when writing custom
 * programs and 101 or 103 when reading Gen2 service history.
 */
using System;

namespace HardwareInterface.Exceptions
{
    public class RS232Exception : Exception
    {
        #region Inherited Properties

        private int _errorCode;
        public int ErrorCode { get { return _errorCode;} set { _errorCode = value; } }
        
        #endregion

        #region Constructors

        public RS232Exception(int errorCode = 0)
        {
            ErrorCode = errorCode;
        }

        public RS232Exception(string message, int errorCode = 0)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public RS232Exception(string message, Exception innerException, int errorCode = 0)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }
        
        #endregion
    }
}

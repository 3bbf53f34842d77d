/*
 * Serial-port exception with a numeric ErrorCode. Every constructor takes the code as an optional
 * last argument, and the code is 0 when left out.
 */
using System;

namespace HardwareInterface.Exceptions
{
  public class RS232Exception : Exception
  {
    public int ErrorCode { get; set; }

    public RS232Exception(int errorCode = 0)
    {
      this.ErrorCode = errorCode;
    }

    public RS232Exception(string message, int errorCode = 0)
      : base(message)
    {
      this.ErrorCode = errorCode;
    }

    public RS232Exception(string message, Exception innerException, int errorCode = 0)
      : base(message, innerException)
    {
      this.ErrorCode = errorCode;
    }
  }
}

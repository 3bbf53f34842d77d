/*
 * Exception for a command that was canceled; it only passes messages to the base constructors.
 */
using System;

namespace HardwareInterface.Exceptions
{
  public class CommandCanceledException : Exception
  {
    public CommandCanceledException() : base() { ; }
    public CommandCanceledException(string message) : base(message) { ; }
    public CommandCanceledException(string message, Exception innerException) : base(message, innerException) { ; }
  }
}

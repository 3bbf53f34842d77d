/*
 * Exception that records which Command.CommandType could not be handled.
 */
using System;
using HardwareInterface.Commands;

namespace HardwareInterface.Exceptions
{
  public class UnknownCommandTypeException : Exception
  {
    public Command.CommandType Type { get; private set; }

    public UnknownCommandTypeException(Command.CommandType type)
    {
      Type = type;
    }
  }
}

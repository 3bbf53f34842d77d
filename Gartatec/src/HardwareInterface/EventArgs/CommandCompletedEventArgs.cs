/*
 * Carries the finished Command to event subscribers; the reference is set once, in the
 * constructor.
 */
using System;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.EventArgs
{
  public class CommandCompletedEventArgs : System.EventArgs
  {
    public Command Command { get; private set; }

    public CommandCompletedEventArgs(Command command)
    {
      Command = command;
    }
  }
}
